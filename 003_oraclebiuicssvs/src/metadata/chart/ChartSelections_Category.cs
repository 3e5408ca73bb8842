/*
 * Describes one category column of a chart by its id, name, drill state and running-sum flag. It
 * writes those four values in a fixed order followed by the base class state, and ReadExternal
 * must mirror WriteExternal step for step. The static constructor registers the type's alias
 * before first use.
 */
namespace oracle.bi.ui.cs.svs.metadata.chart
{	public class ChartSelections__Category : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		static ChartSelections__Category()
		{
			oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartSelections$Category", "oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__Category");
		}

		/// <summary>
		/// The strings and the drill state come through CSSerializer and are cast, so a null read
		/// leaves a null field. runningSum is read as a raw boolean and is always set.
		/// </summary>
		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) 
		{
			columnId = (string)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
			columnName = (string)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
			drillState = (oracle.bi.ui.cs.svs.model.DrillState)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
			runningSum = input.ReadBoolean();
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) 
		{
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, columnId);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, columnName);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, drillState);
			output.WriteBoolean(runningSum);
			base.WriteExternal(output);
		}

		private string columnId;
		public string ColumnId
		{
			get { return columnId; }
			set { columnId = value; }
		}
		private string columnName;
		public string ColumnName
		{
			get { return columnName; }
			set { columnName = value; }
		}
		private oracle.bi.ui.cs.svs.model.DrillState drillState;
		public oracle.bi.ui.cs.svs.model.DrillState DrillState
		{
			get { return drillState; }
			set { drillState = value; }
		}
		private bool runningSum;
		public bool RunningSum
		{
			get { return runningSum; }
			set { runningSum = value; }
		}
	}
}
