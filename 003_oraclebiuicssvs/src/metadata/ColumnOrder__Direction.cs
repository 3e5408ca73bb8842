/*
 * Sort direction; ASCENDING is 0 and so the default for unset fields.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.metadata
{
	public enum ColumnOrder__Direction
	{
		ASCENDING, DESCENDING
	}
}
