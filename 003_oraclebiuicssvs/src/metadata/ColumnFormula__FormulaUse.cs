using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.metadata
{
	/// <summary>
	/// Says whether a column formula is used for code, for display, as the default, as a measure, or for a prompt.
	/// </summary>
	public enum ColumnFormula__FormulaUse
	{
		CODE, DISPLAY, DEFAULT, MEASURE, PROMPT, PROMPT_HELPER
	}
}
