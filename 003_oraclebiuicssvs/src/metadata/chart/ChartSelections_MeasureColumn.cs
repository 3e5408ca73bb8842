/*
 * Describes one measure column of a chart: its id and name, whether the end bar is suppressed, an
 * optional measure type and riser type, and a running-sum flag. ReadExternal and WriteExternal
 * move these six values in one fixed order and then the base class state, so the two methods must
 * change together. The static constructor registers the type's alias before first use.
 */
using System;

namespace oracle.bi.ui.cs.svs.metadata.chart
{	public class ChartSelections__MeasureColumn : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		static ChartSelections__MeasureColumn()
		{
			oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartSelections$MeasureColumn", "oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__MeasureColumn");
		}

		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) 
		{
			columnId = (string)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
			columnName = (string)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
			// This flag is read as a raw boolean between the two strings and the two enums, which
			// matches its place in WriteExternal.
			endBarSuppressed = input.ReadBoolean();
			// Both enum values are cast to Nullable, so a null read from the stream leaves the
			// field without a value instead of throwing.
			measureType = (Nullable<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__MeasureType>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
			riserType = (Nullable<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__RiserType>)oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input);
			runningSum = input.ReadBoolean();
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) 
		{
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, columnId);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, columnName);
			output.WriteBoolean(endBarSuppressed);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, measureType);
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, riserType);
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
		private bool endBarSuppressed;
		public bool EndBarSuppressed
		{
			get { return endBarSuppressed; }
			set { endBarSuppressed = value; }
		}
		/// <summary>
		/// WriteExternal calls WriteObject for the measure and riser types whether or not they hold
		/// a value. Their slots are therefore always present, and the layout of the stream does not
		/// depend on whether they are set.
		/// </summary>
		private Nullable<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__MeasureType> measureType;
		public Nullable<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__MeasureType> MeasureType
		{
			get { return measureType; }
			set { measureType = value; }
		}
		private Nullable<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__RiserType> riserType;
		public Nullable<oracle.bi.ui.cs.svs.metadata.chart.ChartSelections__RiserType> RiserType
		{
			get { return riserType; }
			set { riserType = value; }
		}
		private bool runningSum;
		public bool RunningSum
		{
			get { return runningSum; }
			set { runningSum = value; }
		}
	}
}
