/*
 * Contract for tab content forms that attach to and detach from a CashFlowPlan.
 */
using System.Windows.Forms;

using CashFlowPlanner.Model;

namespace JaldeTec.Forms
{
    public interface ITabContentForm : IContentForm
    {
        void BindToPlan(CashFlowPlan i_Plan);
        void UnbindFromPlan();
    }
}
