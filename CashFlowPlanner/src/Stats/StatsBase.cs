using System;

namespace CashFlowPlanner.Stats
{
	/// <summary>
	/// Count and sum of amounts. Amounts are added as absolute values, so expenses (negative
	/// effective amounts) sum up as a positive total like incomes.
	/// </summary>
	public class StatsBase
	{
		protected int m_Count = 0;
		protected double m_Sum = 0.0;

		public int Count { get { return m_Count; } }

		public double Sum { get { return m_Sum; } }

		public void AddAmount(double amount)
		{
			m_Count++;
			m_Sum += Math.Abs(amount);
		}

		public void Clear()
		{
			m_Count = 0;
			m_Sum = 0.0;
		}
	}
}
