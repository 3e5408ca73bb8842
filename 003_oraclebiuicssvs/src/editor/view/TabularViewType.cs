/*
 * Kinds of tabular view; NONE is 0, the default for unset fields.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.editor.view
{
	public enum TabularViewType
	{
		NONE, TABLE, SUMMARY_TABLE, PIVOT, SUMMARY_PIVOT
	}
}
