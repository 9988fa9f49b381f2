// Replacement for SpreadsheetLight built on DocumentFormat.OpenXml (a stand-in, not the original library):
// only the style members the program calls.
using System;

namespace SpreadsheetLight
{
  /// <summary>
  /// A cell or row style: an Excel number format code and the bold font flag. Properties left
  /// unset do not override the style underneath (a row style under a cell style).
  /// </summary>
  public class SLStyle
  {
    private string m_formatCode;
    private bool? m_bold;

    /// <summary>
    /// Excel number format code, e.g. "dd.mm.yyyy" or "#,##0.00"; null leaves the format unset.
    /// </summary>
    public string FormatCode
    {
      get { return m_formatCode; }
      set { m_formatCode = value; }
    }

    public void SetFontBold(bool isBold)
    {
      m_bold = isBold;
    }

    internal bool? Bold
    {
      get { return m_bold; }
    }

    internal SLStyle Clone()
    {
      return (SLStyle)MemberwiseClone();
    }

    /// <summary>
    /// The style that results from laying <paramref name="top"/> over <paramref name="under"/>:
    /// what top sets wins, the rest comes from under. Either may be null.
    /// </summary>
    internal static SLStyle Merge(SLStyle under, SLStyle top)
    {
      if (under == null)
        return top == null ? null : top.Clone();
      SLStyle result = under.Clone();
      if (top != null)
      {
        if (top.m_formatCode != null)
          result.m_formatCode = top.m_formatCode;
        if (top.m_bold.HasValue)
          result.m_bold = top.m_bold;
      }
      return result;
    }
  }
}
