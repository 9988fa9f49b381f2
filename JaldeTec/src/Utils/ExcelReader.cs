/*
 * Adds nothing to ExcelReaderTool; it is that reader under another name.
 */
namespace JaldeTec.Utils
{
  public class ExcelReader : ExcelReaderTool
  {
  }
}
