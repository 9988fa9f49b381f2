// Stand-in for the NPlot charting library, drawing plainly: only the members its callers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace NPlot {

  /// <summary>
  /// What the plots share: the data (a list of numbers, the n-th drawn at x = n), the legend text,
  /// and the drawing PlotSurface2D asks of them.
  /// </summary>
  public abstract class BasePlot {

    /// <summary>A list of numbers, e.g. a double[]; the index is the x value.</summary>
    public object DataSource { get; set; }

    /// <summary>Text shown for the plot in the legend.</summary>
    public string Label { get; set; }

    public bool ShowInLegend { get; set; } = true;

    internal double[] Values() {
      List<double> values = new List<double>();
      IEnumerable items = DataSource as IEnumerable;
      if ( null != items ) {
        foreach ( object item in items ) {
          values.Add( Convert.ToDouble( item ) );
        }
      }
      return values.ToArray();
    }

    /// <summary>World range the plot needs: x first, then y.</summary>
    internal abstract void GetRange( out double xMin, out double xMax, out double yMin, out double yMax );

    /// <summary>Draws the plot; toPixel maps a world point into the control.</summary>
    internal abstract void Draw( Graphics g, Func<double, double, PointF> toPixel );

    /// <summary>Draws the small sample shown in the legend entry.</summary>
    internal abstract void DrawSample( Graphics g, RectangleF rect );
  }


  /// <summary>
  /// Bars from zero up (or down) to each value.
  /// </summary>
  public class HistogramPlot : BasePlot {

    /// <summary>Outline of the bars.</summary>
    public Pen Pen { get; set; } = Pens.Black;

    public bool Filled { get; set; }

    /// <summary>Fill of the bars when Filled; without one they are filled in the pen's color.</summary>
    public IRectangleBrush RectangleBrush { get; set; }

    /// <summary>Width of a bar, as a share of the distance between two values.</summary>
    public float BaseWidth { get; set; } = 1f;

    /// <summary>Shift of the bars along x, in world units.</summary>
    public double BaseOffset { get; set; }

    internal override void GetRange( out double xMin, out double xMax, out double yMin, out double yMax ) {
      double[] values = Values();
      xMin = Math.Min( -0.5, BaseOffset - BaseWidth / 2.0 );
      xMax = Math.Max( values.Length - 0.5, values.Length - 1 + BaseOffset + BaseWidth / 2.0 );
      yMin = 0;
      yMax = 0;
      foreach ( double v in values ) {
        yMin = Math.Min( yMin, v );
        yMax = Math.Max( yMax, v );
      }
    }

    internal override void Draw( Graphics g, Func<double, double, PointF> toPixel ) {
      double[] values = Values();
      for ( int idx = 0; idx < values.Length; idx++ ) {
        double x = idx + BaseOffset;
        PointF a = toPixel( x - BaseWidth / 2.0, 0 );
        PointF b = toPixel( x + BaseWidth / 2.0, values[idx] );
        RectangleF rect = RectangleF.FromLTRB( Math.Min( a.X, b.X ), Math.Min( a.Y, b.Y ),
                                               Math.Max( a.X, b.X ), Math.Max( a.Y, b.Y ) );
        drawBar( g, rect );
      }
    }

    internal override void DrawSample( Graphics g, RectangleF rect ) {
      drawBar( g, rect );
    }

    private void drawBar( Graphics g, RectangleF rect ) {
      if ( Filled && rect.Width > 0 && rect.Height > 0 ) {
        using ( Brush brush = null != RectangleBrush ? RectangleBrush.Get( rect ) : new SolidBrush( Pen.Color ) ) {
          g.FillRectangle( brush, rect );
        }
      }
      g.DrawRectangle( Pen, rect.X, rect.Y, rect.Width, rect.Height );
    }
  }


  /// <summary>
  /// A line through the values, optionally with a shadow below and right of it.
  /// </summary>
  public class LinePlot : BasePlot {

    public Pen Pen { get; set; } = new Pen( System.Drawing.Color.Black );

    /// <summary>Color of the line; setting it gives the line a new pen of the same width.</summary>
    public Color Color {
      get { return Pen.Color; }
      set { Pen = new Pen( value, Pen.Width ); }
    }

    public bool Shadow { get; set; }

    public Color ShadowColor { get; set; } = System.Drawing.Color.Gray;

    internal override void GetRange( out double xMin, out double xMax, out double yMin, out double yMax ) {
      double[] values = Values();
      xMin = 0;
      xMax = Math.Max( values.Length - 1, 0 );
      yMin = values.Length > 0 ? double.MaxValue : 0;
      yMax = values.Length > 0 ? double.MinValue : 0;
      foreach ( double v in values ) {
        yMin = Math.Min( yMin, v );
        yMax = Math.Max( yMax, v );
      }
    }

    internal override void Draw( Graphics g, Func<double, double, PointF> toPixel ) {
      double[] values = Values();
      if ( values.Length < 2 )
        return;
      PointF[] points = new PointF[values.Length];
      for ( int idx = 0; idx < values.Length; idx++ ) {
        points[idx] = toPixel( idx, values[idx] );
      }
      if ( Shadow ) {
        PointF[] shadow = Array.ConvertAll( points, p => new PointF( p.X + 2, p.Y + 2 ) );
        using ( Pen shadowPen = new Pen( ShadowColor, Pen.Width ) ) {
          g.DrawLines( shadowPen, shadow );
        }
      }
      g.DrawLines( Pen, points );
    }

    internal override void DrawSample( Graphics g, RectangleF rect ) {
      float y = rect.Top + rect.Height / 2;
      g.DrawLine( Pen, rect.Left, y, rect.Right, y );
    }
  }
}
