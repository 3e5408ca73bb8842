using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.chart;

namespace oracle.bi.ui.cs.svs.metadata.table {
  /// <summary>
  /// The Class TableViewDefn__EmbeddedChart.
  /// 
  /// Backed up by oracle.bi.nanserver.svs.metadata.table.TableViewDefn$EmbeddedChart
  /// </summary>
  public class TableViewDefn__EmbeddedChart : IExternalizable {
    private TableViewDefn__EmbeddedChart__EmbeddedChartPosition? chartPosition;
    private ChartViewDefn chartViewDewfn;
    /// <summary>
    /// Gets or sets the chart position.
    /// </summary>
    /// <value>The chart position.</value>
    public TableViewDefn__EmbeddedChart__EmbeddedChartPosition? ChartPosition {
      get { return chartPosition; }
      set { chartPosition = value; }
    }
    /// <summary>
    /// Gets or sets the chart view dewfn.
    /// </summary>
    /// <value>The chart view dewfn.</value>
    public ChartViewDefn ChartViewDewfn {
      get { return chartViewDewfn; }
      set { chartViewDewfn = value; }
    }


    /// <summary>
    /// Registers the class alias.
    /// </summary>
    static TableViewDefn__EmbeddedChart() {
      // The server's nested name uses a dollar sign and this class uses double underscores. The
      // alias ties the two together for deserialization.
      CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.TableViewDefn$EmbeddedChart", "oracle.bi.ui.cs.svs.metadata.table.TableViewDefn__EmbeddedChart");
    }
    /// <summary>
    /// Reads the external.
    /// </summary>
    /// <param name="input">The input.</param>
    virtual public void ReadExternal(AMFObjectInput input) {
      // This class has no base fields, so the stream holds only these two objects in this order.
      // The field name chartViewDewfn is used as it stands.
      chartPosition = (TableViewDefn__EmbeddedChart__EmbeddedChartPosition?)CSSerializer.ReadObject(input);
      chartViewDewfn = (ChartViewDefn)CSSerializer.ReadObject(input);
    }

    /// <summary>
    /// Writes the external.
    /// </summary>
    /// <param name="output">The output.</param>
    virtual public void WriteExternal(AMFObjectOutput output) {
      // Writes in the same order that ReadExternal reads.
      CSSerializer.WriteObject(output, chartPosition);
      CSSerializer.WriteObject(output, chartViewDewfn);
    }
  }

}
