// Stand-in for the NPlot charting library, drawing plainly: only the members its callers use.
using System;
using System.Collections.Generic;

namespace NPlot {

  /// <summary>
  /// A linear axis over the world range WorldMin..WorldMax, labelled with evenly spaced numbers.
  /// PlotSurface2D makes one per direction from the data of the plots added to it.
  /// </summary>
  public class Axis {

    public Axis( double worldMin, double worldMax ) {
      WorldMin = worldMin;
      WorldMax = worldMax;
    }

    /// <summary>Copies the range and the label settings of another axis (none when null).</summary>
    public Axis( Axis a ) : this( 0, 1 ) {
      if ( null == a )
        return;
      WorldMin = a.WorldMin;
      WorldMax = a.WorldMax;
      NumberFormat = a.NumberFormat;
      TicksLabelAngle = a.TicksLabelAngle;
    }

    public double WorldMin { get; set; }

    public double WorldMax { get; set; }

    /// <summary>Composite format for the numbers, e.g. "{0:N0}"; null shows them plainly.</summary>
    public string NumberFormat { get; set; }

    /// <summary>Degrees the labels are turned by (counter-clockwise); 0 keeps them level.</summary>
    public float TicksLabelAngle { get; set; }

    /// <summary>Widens the range so it covers min..max too.</summary>
    internal void Extend( double min, double max ) {
      WorldMin = Math.Min( WorldMin, min );
      WorldMax = Math.Max( WorldMax, max );
    }

    /// <summary>Labels as (world position, text).</summary>
    internal virtual List<KeyValuePair<double, string>> Labels() {
      List<KeyValuePair<double, string>> labels = new List<KeyValuePair<double, string>>();
      double span = WorldMax - WorldMin;
      if ( !( span > 0 ) || double.IsInfinity( span ) )
        return labels;
      // About five steps of 1, 2 or 5 times a power of ten.
      double raw = span / 5;
      double mag = Math.Pow( 10, Math.Floor( Math.Log10( raw ) ) );
      double norm = raw / mag;
      double step = ( norm < 1.5 ? 1 : norm < 3 ? 2 : norm < 7 ? 5 : 10 ) * mag;
      for ( double v = Math.Ceiling( WorldMin / step ) * step; v <= WorldMax + step * 1e-9; v += step ) {
        double value = Math.Abs( v ) < step * 1e-9 ? 0 : v;
        labels.Add( new KeyValuePair<double, string>( value, Format( value ) ) );
      }
      return labels;
    }

    /// <summary>World positions of the tick marks.</summary>
    internal virtual List<double> Ticks() {
      return Labels().ConvertAll( l => l.Key );
    }

    private string Format( double value ) {
      return null == NumberFormat ? value.ToString() : string.Format( NumberFormat, value );
    }
  }


  /// <summary>
  /// An axis showing given texts at given world positions instead of numbers.
  /// </summary>
  public class LabelAxis : Axis {

    /// <summary>Takes over the range and settings of the axis it replaces.</summary>
    public LabelAxis( Axis a ) : base( a ) {
    }

    private List<KeyValuePair<double, string>> m_Labels = new List<KeyValuePair<double, string>>();

    /// <summary>
    /// True: the tick marks sit halfway between neighbouring texts; false: at the texts.
    /// </summary>
    public bool TicksBetweenText { get; set; }

    public void AddLabel( string name, double val ) {
      m_Labels.Add( new KeyValuePair<double, string>( val, name ) );
    }

    internal override List<KeyValuePair<double, string>> Labels() {
      return new List<KeyValuePair<double, string>>( m_Labels );
    }

    internal override List<double> Ticks() {
      List<double> positions = m_Labels.ConvertAll( l => l.Key );
      if ( !TicksBetweenText )
        return positions;
      positions.Sort();
      List<double> ticks = new List<double>();
      for ( int idx = 1; idx < positions.Count; idx++ ) {
        ticks.Add( ( positions[idx - 1] + positions[idx] ) / 2 );
      }
      return ticks;
    }
  }
}
