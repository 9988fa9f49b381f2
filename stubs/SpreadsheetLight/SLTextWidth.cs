// Replacement for SpreadsheetLight built on DocumentFormat.OpenXml (a stand-in, not the original library):
// the character count estimate behind SLDocument.AutoFitColumn.
using System;
using System.Globalization;
using System.Text;

namespace SpreadsheetLight
{
  /// <summary>
  /// Estimates how many characters a cell shows, from its value and number format code.
  /// East Asian characters count twice.
  /// </summary>
  internal static class SLTextWidth
  {
    /// <summary>Excel's built-in short date (format 14), shown here as m/d/yyyy.</summary>
    private const string cDefaultDateCode = "m/d/yyyy";

    internal static double ShownCharacters(SLCell cell, SLStyle style)
    {
      string code = style == null ? null : style.FormatCode;
      if (string.IsNullOrEmpty(code) || code.Equals("General", StringComparison.OrdinalIgnoreCase))
        code = cell.IsDate ? cDefaultDateCode : null;
      switch (cell.Kind)
      {
        case SLCellKind.Number:
          if (code == null)
            return countChars(cell.NumberValue.ToString("G10", CultureInfo.CurrentCulture));
          string section = firstSection(code);
          if (isDateCode(section))
            return dateCodeChars(section);
          try
          {
            return countChars(cell.NumberValue.ToString(section, CultureInfo.CurrentCulture));
          }
          catch (FormatException)
          {
            return countChars(cell.NumberValue.ToString("G10", CultureInfo.CurrentCulture));
          }
        case SLCellKind.Text:
          double max = 0;
          foreach (string line in cell.TextValue.Split('\n'))
            max = Math.Max(max, countChars(line.TrimEnd('\r')));
          return max;
        default:
          return countChars(cell.TextValue);
      }
    }

    private static double countChars(string s)
    {
      double n = 0;
      foreach (char c in s)
        n += c >= '\u2E80' ? 2 : 1;
      return n;
    }

    /// <summary>The part of a format code used for positive numbers (before the first ';').</summary>
    private static string firstSection(string code)
    {
      bool quoted = false;
      for (int i = 0; i < code.Length; i++)
      {
        char c = code[i];
        if (c == '"')
          quoted = !quoted;
        else if (c == '\\' && !quoted)
          i++;
        else if (c == ';' && !quoted)
          return code.Substring(0, i);
      }
      return code;
    }

    /// <summary>The code without quoted text, escaped characters and [..] parts, lower case.</summary>
    private static string codeLetters(string code)
    {
      StringBuilder sb = new StringBuilder();
      bool quoted = false, bracket = false;
      for (int i = 0; i < code.Length; i++)
      {
        char c = code[i];
        if (quoted)
          quoted = c != '"';
        else if (bracket)
          bracket = c != ']';
        else if (c == '"')
          quoted = true;
        else if (c == '[')
          bracket = true;
        else if (c == '\\')
          i++;
        else
          sb.Append(char.ToLowerInvariant(c));
      }
      return sb.ToString();
    }

    private static bool isDateCode(string code)
    {
      return codeLetters(code).IndexOfAny(new char[] { 'y', 'm', 'd', 'h', 's' }) >= 0;
    }

    /// <summary>
    /// Characters a date format shows: year 2 or 4, month and day 2, short names 3, long names 9,
    /// hours, minutes and seconds 2, AM/PM 2; quoted text and other characters as they stand.
    /// </summary>
    private static double dateCodeChars(string code)
    {
      double n = 0;
      int i = 0;
      while (i < code.Length)
      {
        char c = code[i];
        char lc = char.ToLowerInvariant(c);
        if (c == '"')
        {
          int end = code.IndexOf('"', i + 1);
          if (end < 0)
            end = code.Length;
          n += countChars(code.Substring(i + 1, Math.Max(0, end - i - 1)));
          i = end + 1;
        }
        else if (c == '[')
        {
          int end = code.IndexOf(']', i + 1);
          i = end < 0 ? code.Length : end + 1;
        }
        else if (c == '\\')
        {
          n += 1;
          i += 2;
        }
        else if (string.Compare(code, i, "AM/PM", 0, 5, StringComparison.OrdinalIgnoreCase) == 0)
        {
          n += 2;
          i += 5;
        }
        else if (string.Compare(code, i, "A/P", 0, 3, StringComparison.OrdinalIgnoreCase) == 0)
        {
          n += 1;
          i += 3;
        }
        else if ("ymdhs".IndexOf(lc) >= 0)
        {
          int run = 1;
          while (i + run < code.Length && char.ToLowerInvariant(code[i + run]) == lc)
            run++;
          if (lc == 'y')
            n += run <= 2 ? 2 : 4;
          else if (lc == 'm' || lc == 'd')
            n += run <= 2 ? 2 : run == 3 ? 3 : 9;
          else
            n += 2;
          i += run;
        }
        else
        {
          n += 1;
          i++;
        }
      }
      return n;
    }
  }
}
