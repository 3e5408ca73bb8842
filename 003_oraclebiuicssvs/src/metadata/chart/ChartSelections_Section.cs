/*
 * Describes the chart's section: its own list of category columns, the column order among them,
 * and two display flags. ChartSelections holds it as a single object. It writes its four values
 * and then the base state in a fixed order that ReadExternal and WriteExternal must share. The
 * static constructor registers aliases for this type and for the Category and ColumnOrder types
 * its lists hold.
 */
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata.chart
{	public class ChartSelections__Section : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		/// <summary>
		/// Category and ColumnOrder are registered here as well as in ChartSelections, so their
		/// aliases are in place whichever of the two types is used first.
		/// </summary>
		static ChartSelections__Section()
		{
			oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartSelections$Section", "oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Section");
			oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartSelections$Category", "oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Category");
			oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ColumnOrder", "oracle.bi.ui.cs.svs.metadata.ColumnOrder");
		}

		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) 
		{
			categories = (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Category>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Category>));
			// As with the column-order lists in ChartSelections, this list passes the {4.1} array
			// that matches its field's ClientVersion attribute, on both read and write.
			colOrderInSections = (System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder>), new double[] {4.1});
			// Both flags are raw booleans read after the two lists, in the order WriteExternal
			// writes them.
			displaySectionsAsSlider = input.ReadBoolean();
			hasMeasureLabels = input.ReadBoolean();
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) 
		{
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, categories);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, colOrderInSections, new double[] {4.1});
			output.WriteBoolean(displaySectionsAsSlider);
			output.WriteBoolean(hasMeasureLabels);
			base.WriteExternal(output);
		}

		private System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Category> categories;
		public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Category> Categories
		{
			get { return categories; }
			set { categories = value; }
		}
		[oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] {4.1})]
		private System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder> colOrderInSections;
		public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder> ColOrderInSections
		{
			get { return colOrderInSections; }
			set { colOrderInSections = value; }
		}
		private bool displaySectionsAsSlider;
		public bool DisplaySectionsAsSlider
		{
			get { return displaySectionsAsSlider; }
			set { displaySectionsAsSlider = value; }
		}
		private bool hasMeasureLabels;
		public bool HasMeasureLabels
		{
			get { return hasMeasureLabels; }
			set { hasMeasureLabels = value; }
		}
	}
}
