/*
 * Chart sub-types; DEFAULT is 0, the value an unset field of this type holds.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.editor.view.chart
{
	public enum ChartViewSubType
	{
		DEFAULT , BASIC , HORIZONTAL , STACKED, HORIZONTAL_STACKED , HUNDRED_PCT_STACKED , HORIZONTAL_HUNDRED_PCT_STACKED , STANDARD
	}
}
