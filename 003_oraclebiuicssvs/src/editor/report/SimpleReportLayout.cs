/*
 * Four placements of a table relative to a chart; TABLE_ABOVE_CHART is 0.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.editor.report
{
	public enum SimpleReportLayout
	{
		TABLE_ABOVE_CHART, TABLE_BELOW_CHART, TABLE_LEFT_OF_CHART, TABLE_RIGHT_OF_CHART
	}
}
