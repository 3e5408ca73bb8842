/*
 * Four current-value types, numbered 0 to 3 in declaration order.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.datamodel
{
	public enum PromptListItem__ECurrentValueType
	{
		DoubleValueCT, CustomGroupCT, HierachicalValueCT, SQLStatementCT
	}
}
