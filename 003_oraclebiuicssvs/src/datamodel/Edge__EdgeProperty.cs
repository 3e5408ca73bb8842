/*
 * Property keys for one cube edge, as taken by GetValueEdge and GetValuesEdgePropEnum.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.datamodel
{
	public enum Edge__EdgeProperty
	{
		EDGE_ID, EDGE_SHOW_OUTLINE_TOTALS, EDGE_SHOW_COLUMN_HEADER, EDGE_LAST_WINDOW,EDGE_IS_SECTION_LIMITED,EDGE_NUM_TOTAL_SLICES,EDGE_FETCH_SLICES_COUNT,EDGE_WINDOW_ID,EDGE_HIERARCHICAL_PARENTS_AFTER,EDGE_WINDOW_START_RECORD,
        /// <summary>
        /// EDGE_HAS_TOTAL and EDGE_HAS_SUBTOTAL are the only members with a ClientVersion
        /// attribute, both 3.0.
        /// </summary>
        [ClientVersion(new double[]{3.0})]
		EDGE_HAS_TOTAL,
        [ClientVersion(new double[] { 3.0 })]
		EDGE_HAS_SUBTOTAL,
		EDGE_DEFAULT_VALUE, 
		FORMAT_SPEC_ID
	}
}
