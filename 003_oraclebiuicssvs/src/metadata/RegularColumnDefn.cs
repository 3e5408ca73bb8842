/*
 * Holds a column definition's formula expression and its nullable FormulaUse setting, and carries
 * both across AMF serialization; both methods handle these two fields first and then pass the
 * stream to ColumnDefn, so the field order in the two methods must stay identical.
 */
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata.sql;

namespace oracle.bi.ui.cs.svs.metadata {
	public class RegularColumnDefn : ColumnDefn, IExternalizable { 
	private Expression formula; 
	private RegularColumnDefn__FormulaUse? formulaUse; 
	public Expression Formula
	{ 
		get { return formula; }
		set { formula = value; }
	}
	public RegularColumnDefn__FormulaUse? FormulaUse
	{ 
		get { return formulaUse; }
		set { formulaUse = value; }
	}
	/// <summary>
	/// Maps the nanserver-package name of this class to its current name in CSClassRegister the
	/// first time the type is used.
	/// </summary>
	static RegularColumnDefn (){
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.RegularColumnDefn",
			"oracle.bi.ui.cs.svs.metadata.RegularColumnDefn");
	}

	public override void ReadExternal(AMFObjectInput input)
	{
		formula = (Expression) CSSerializer.ReadObject(input);
		formulaUse = (RegularColumnDefn__FormulaUse?) CSSerializer.ReadObject(input);
		base.ReadExternal(input);
	}
	public override void WriteExternal(AMFObjectOutput output)
	{
		CSSerializer.WriteObject(output, formula);
		CSSerializer.WriteObject(output, formulaUse);
		base.WriteExternal(output);
	}

} // class RegularColumnDefn
} // namespace
