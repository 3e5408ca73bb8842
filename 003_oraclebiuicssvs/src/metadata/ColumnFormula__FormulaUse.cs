using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.metadata
{
	/// <summary>
	/// Says whether a column formula is used for code, for display, or as the default.
	/// </summary>
	public enum ColumnFormula__FormulaUse
	{
		CODE, DISPLAY, DEFAULT
	}
}
