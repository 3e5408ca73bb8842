/*
 * Kinds of criteria definition; SIMPLE is 0, the default for unset fields.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.metadata
{
	public enum CriteriaDefn__Type
	{
		SIMPLE, SET, DERIVED, NESTED, PHYSICAL, CUSTOMIZED_SQL
	}
}
