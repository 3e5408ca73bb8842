/*
 * Functions a calculated item can apply; SUM is 0, the default for unset fields.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.metadata
{
	public enum CalcItem__Function
	{
		SUM, MIN, MAX, AVERAGE, FIRST, LAST, COUND, COUNTDISTINCT, FORMULA
	}
}
