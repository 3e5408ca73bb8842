/*
 * Holds scale marker data: line and range marker objects, lists of integer indexes, and a
 * string-keyed map of range markers, all exchanged over AMF. The static constructor registers this
 * class together with the two marker element types under their dollar-separated names.
 * ReadExternal consumes the five fields in the order WriteExternal emits them, with no base-class
 * data.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.chart;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
	public class ScaleMarkersSpec : IExternalizable
	{
		static ScaleMarkersSpec()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ScaleMarkersSpec", "oracle.bi.ui.cs.svs.metadata.chart.ScaleMarkersSpec");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$VisualLineMarker", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__VisualLineMarker");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$VisualRangeMarker", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__VisualRangeMarker");
		}


		/// <summary>
		/// The ClientVersion(3) attribute here matches the version argument 3 that ReadExternal and
		/// WriteExternal pass for this list, and the two values must stay equal.
		/// </summary>
		[ClientVersion(3)]
		private List<int> m_smLineIndexes;
		public List<int> M_smLineIndexes
		{
			get { return m_smLineIndexes; }
			set { m_smLineIndexes = value; }
		}

		private List<ChartFormatSpec__VisualLineMarker> m_smLinePositions;
		public List<ChartFormatSpec__VisualLineMarker> M_smLinePositions
		{
			get { return m_smLinePositions; }
			set { m_smLinePositions = value; }
		}

		[ClientVersion(3)]
		private List<int> m_smRangeIndexes;
		public List<int> M_smRangeIndexes
		{
			get { return m_smRangeIndexes; }
			set { m_smRangeIndexes = value; }
		}

		private Dictionary<string, ChartFormatSpec__VisualRangeMarker> m_smRangeMap;
		public Dictionary<string, ChartFormatSpec__VisualRangeMarker> M_smRangeMap
		{
			get { return m_smRangeMap; }
			set { m_smRangeMap = value; }
		}

		private List<ChartFormatSpec__VisualRangeMarker> m_smRanges;
		public List<ChartFormatSpec__VisualRangeMarker> M_smRanges
		{
			get { return m_smRanges; }
			set { m_smRanges = value; }
		}

		public virtual void ReadExternal(AMFObjectInput input)
		{
			// Both index lists are read with the version argument 3, the same value they are
			// written with; the marker lists and the map take no version argument.
			m_smLineIndexes = (List<int>)CSSerializer.ReadGenericObject(input, typeof(List<int>), 3);
			m_smLinePositions = (List<ChartFormatSpec__VisualLineMarker>)CSSerializer.ReadGenericObject(input, typeof(List<ChartFormatSpec__VisualLineMarker>));
			m_smRangeIndexes = (List<int>)CSSerializer.ReadGenericObject(input, typeof(List<int>), 3);
			// The map's string keys and range-marker values come back as a Dictionary. The map is
			// read between the range indexes and the range list, matching the write order.
			m_smRangeMap = (Dictionary<string, ChartFormatSpec__VisualRangeMarker>)CSSerializer.ReadGenericObject(input, typeof(Dictionary<string, ChartFormatSpec__VisualRangeMarker>));
			m_smRanges = (List<ChartFormatSpec__VisualRangeMarker>)CSSerializer.ReadGenericObject(input, typeof(List<ChartFormatSpec__VisualRangeMarker>));
		}

		public virtual void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, m_smLineIndexes, 3);
			CSSerializer.WriteObject(output, m_smLinePositions);
			CSSerializer.WriteObject(output, m_smRangeIndexes, 3);
			CSSerializer.WriteObject(output, m_smRangeMap);
			CSSerializer.WriteObject(output, m_smRanges);
		}
	}

}
