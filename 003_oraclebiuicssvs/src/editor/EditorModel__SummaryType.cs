/*
 * Three summary states; SUM_OFF is 0, the default for unset fields.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.editor
{
	public enum EditorModel__SummaryType
	{
		SUM_OFF, SUM_ON, SUM_NONE
	}
}
