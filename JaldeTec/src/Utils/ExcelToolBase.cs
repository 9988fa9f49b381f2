/*
 * Owns the SpreadsheetLight document shared by the Excel readers; Dispose releases it and clears
 * the field, so a second Dispose does nothing.
 */
using System;
using SpreadsheetLight;

namespace JaldeTec.Utils
{
  public class ExcelToolBase : IDisposable
  {
    protected SLDocument slWorkbook = null;

    public ExcelToolBase()
    {
    }

    public string ExcelVersion
    {
      get
      {
        return "12";
      }
    }

    public void Dispose()
    {
      if (slWorkbook != null)
      {
        slWorkbook.Dispose();
        slWorkbook = null;
      }
    }
  }
}
