// Stand-in for the NPlot charting library, drawing plainly: only the members its callers use.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NPlot {

  /// <summary>
  /// Makes the brush a bar is filled with, fitted to the bar's rectangle in pixels.
  /// </summary>
  public interface IRectangleBrush {
    /// <summary>Returns a new brush for the rectangle; the caller disposes it.</summary>
    Brush Get( RectangleF rectangle );
  }

  /// <summary>
  /// Gradient brushes for bars.
  /// </summary>
  public static class RectangleBrushes {

    /// <summary>
    /// Top to bottom gradient: the first color at the top, the second at the bottom.
    /// </summary>
    public class Vertical : IRectangleBrush {
      public Vertical( Color c1, Color c2 ) {
        m_C1 = c1;
        m_C2 = c2;
      }

      private Color m_C1;
      private Color m_C2;

      public Brush Get( RectangleF rectangle ) {
        if ( rectangle.Width < 1 || rectangle.Height < 1 )
          return new SolidBrush( m_C1 );
        rectangle.Inflate( 1, 1 );
        return new LinearGradientBrush( rectangle, m_C1, m_C2, LinearGradientMode.Vertical );
      }
    }

    /// <summary>
    /// Left to right gradient: the first color at both edges, fading to the second one in the middle.
    /// </summary>
    public class HorizontalCenterFade : IRectangleBrush {
      public HorizontalCenterFade( Color c1, Color c2 ) {
        m_C1 = c1;
        m_C2 = c2;
      }

      private Color m_C1;
      private Color m_C2;

      public Brush Get( RectangleF rectangle ) {
        if ( rectangle.Width < 1 || rectangle.Height < 1 )
          return new SolidBrush( m_C1 );
        rectangle.Inflate( 1, 1 );
        LinearGradientBrush brush = new LinearGradientBrush( rectangle, m_C1, m_C2, LinearGradientMode.Horizontal );
        brush.SetBlendTriangularShape( 0.5f );
        return brush;
      }
    }
  }
}
