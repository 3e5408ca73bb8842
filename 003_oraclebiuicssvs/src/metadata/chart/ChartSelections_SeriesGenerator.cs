/*
 * Describes one series generator of a chart by its column id and drill state only, with no name or
 * flags, unlike the category and measure column types. ReadExternal and WriteExternal move these
 * two values and then the base class state in the same order.
 */
namespace oracle.bi.ui.cs.svs.metadata.chart
{	public class ChartSelections__SeriesGenerator : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		static ChartSelections__SeriesGenerator()
		{
			oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartSelections$SeriesGenerator", "oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__SeriesGenerator");
		}

		/// <summary>
		/// Both values come through CSSerializer and are cast, so either may be null after reading;
		/// this type has no raw boolean to read.
		/// </summary>
		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) 
		{
			columnId = (string)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
			drillState = (oracle.bi.ui.cs.svs.model.DrillState)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) 
		{
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, columnId);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, drillState);
			base.WriteExternal(output);
		}

		private string columnId;
		public string ColumnId
		{
			get { return columnId; }
			set { columnId = value; }
		}
		private oracle.bi.ui.cs.svs.model.DrillState drillState;
		public oracle.bi.ui.cs.svs.model.DrillState DrillState
		{
			get { return drillState; }
			set { drillState = value; }
		}
	}
}
