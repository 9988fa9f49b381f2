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
    /// A gradient from the first color to the second one in the given direction; a rectangle
    /// under a pixel wide or high gets the first color alone.
    /// </summary>
    public abstract class Gradient : IRectangleBrush {
      protected Gradient( Color c1, Color c2, LinearGradientMode mode, bool centerFade ) {
        m_C1 = c1;
        m_C2 = c2;
        m_Mode = mode;
        m_CenterFade = centerFade;
      }

      private Color m_C1;
      private Color m_C2;
      private LinearGradientMode m_Mode;
      private bool m_CenterFade;

      public Brush Get( RectangleF rectangle ) {
        if ( rectangle.Width < 1 || rectangle.Height < 1 )
          return new SolidBrush( m_C1 );
        rectangle.Inflate( 1, 1 );
        LinearGradientBrush brush = new LinearGradientBrush( rectangle, m_C1, m_C2, m_Mode );
        if ( m_CenterFade )
          brush.SetBlendTriangularShape( 0.5f );
        return brush;
      }
    }

    /// <summary>
    /// Top to bottom gradient: the first color at the top, the second at the bottom.
    /// </summary>
    public class Vertical : Gradient {
      public Vertical( Color c1, Color c2 ) : base( c1, c2, LinearGradientMode.Vertical, false ) {
      }
    }

    /// <summary>
    /// Left to right gradient: the first color at both edges, fading to the second one in the middle.
    /// </summary>
    public class HorizontalCenterFade : Gradient {
      public HorizontalCenterFade( Color c1, Color c2 ) : base( c1, c2, LinearGradientMode.Horizontal, true ) {
      }
    }
  }
}
