/*
 * Loads a plan from the first worksheet of an Excel file laid out in the same column order that
 * CSVWriter writes, handing the cell reading to SheetParser. Read replaces the caller's plan with
 * a new one and clears its active account's event lists. It then opens the file, prepares sheet 0
 * and imports into that account.
 */
using System;
using System.Collections.Generic;

using CashFlowPlanner;
using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;

namespace JaldeTec.Utils
{
  public class ExcelSimpleReader : ExcelReaderTool
  {
    public void ReadIntoPlan(CashFlowPlan o_plan)
    {
      CashFlowPlanner.Utils.SheetParser parser = new CashFlowPlanner.Utils.SheetParser();
      var mapping = new Dictionary<string, string>();
      mapping.Add("Date", CashFlowPlanner.Utils.SheetParser.GetColumnChar(0));
      mapping.Add("Action", CashFlowPlanner.Utils.SheetParser.GetColumnChar(1));
      mapping.Add("EventType", CashFlowPlanner.Utils.SheetParser.GetColumnChar(2));
      mapping.Add("Description", CashFlowPlanner.Utils.SheetParser.GetColumnChar(3));
      mapping.Add("Tags", CashFlowPlanner.Utils.SheetParser.GetColumnChar(4));
      // Column 5, the recurrence mark in that layout, is not mapped.
      mapping.Add("Amount", CashFlowPlanner.Utils.SheetParser.GetColumnChar(6));
      mapping.Add("Balance", CashFlowPlanner.Utils.SheetParser.GetColumnChar(7));
      int iFirstDataRow = 1;
      int iLastDataRow = 65000;
      parser.ImportSheet(this, mapping, iFirstDataRow, iLastDataRow, null, null, o_plan, o_plan.ActiveAccount);
      o_plan.AwakeAfterRead();
    }

    public void Read(ref CashFlowPlan o_plan, string i_sFileName)
    {
      o_plan = new CashFlowPlan();
      o_plan.ActiveAccount.Events.Clear();
      o_plan.ActiveAccount.FilteredEvents.Clear();
      OpenFile(i_sFileName);
      Prepare(0);
      ReadIntoPlan(o_plan);
    }

  }
}
