/*
 * Property keys for one layer of an edge, read through GetValueLayer and GetValuesLayerPropEnum;
 * only LAYER_HAS_SUBTOTAL carries a ClientVersion attribute, with 3.0.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.datamodel
{
	public enum Layer__LayerProperty
	{
		LAYER_ID, LAYER_DISPLAYNAME, LAYER_ISMEASURE, LAYER_ISHIERARCHICAL,LAYER_CANPIVOT,LAYER_HEADER_DRILLABLE,LAYER_LEVEL_COUNT,LAYER_ISMEASURE_ATTRIBUTE,LAYER_ISVISIBLE,LAYER_ISLEVEL,LAYER_HAS_EMBEDDED_VIEW,LAYER_HAS_PARTIAL_LAST_ITEM,LAYER_SORT_POSITION,
        [ClientVersion(new double[]{3.0})]
            LAYER_HAS_SUBTOTAL,
			LAYER_DEFAULT_VALUE, FORMAT_SPEC_ID,LAYER_DRILL_ON_TRANSLATED, HideMemberName
	}
}
