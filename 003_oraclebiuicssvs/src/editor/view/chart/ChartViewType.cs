/*
 * Chart types with NONE as 0; only BUBBLE carries a ClientVersion attribute, 2.0.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.editor.view.chart
{
	public enum ChartViewType
	{
        NONE, BAR, LINE, AREA, SCATTER, PIE, LINE_BAR,
        [ClientVersion(new double[]{ 2.0 })]
		BUBBLE
    }
}
