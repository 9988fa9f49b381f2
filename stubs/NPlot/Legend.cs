// Stand-in for the NPlot charting library, drawing plainly: only the members its callers use.
using System.Drawing;

namespace NPlot {

  /// <summary>
  /// Where and how PlotSurface2D draws the list of plot labels. Each entry shows a sample of the
  /// plot and its Label.
  /// </summary>
  public class Legend {

    /// <summary>
    /// Inside: within the plot area (right edge, or top edge). Outside: beside it (to the right,
    /// or above), the plot area making room.
    /// </summary>
    public enum Placement {
      Inside,
      Outside
    }

    public Color BackgroundColor { get; set; } = Color.White;

    /// <summary>Right of the plot area, inside it or outside it.</summary>
    public Placement HorizontalEdgePlacement { get; set; } = Placement.Outside;

    /// <summary>Top of the plot area, inside it or above it.</summary>
    public Placement VerticalEdgePlacement { get; set; } = Placement.Inside;

    /// <summary>Entries per column; further entries start a new column to the right.</summary>
    public int NumberItemsVertically { get; set; } = int.MaxValue;
  }
}
