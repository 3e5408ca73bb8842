/*
 * Carries formula properties of a column (aggregation rule, data types, SQL and display formulas,
 * headings and id) to and from an AMF stream. The class is marked with client version 2 and the
 * two code fields with version 4. WriteExternal refuses to write when the output's target version
 * fails the version-2 server check, while ReadExternal makes no such check. It has no base class,
 * so unlike the other definitions it streams only its own fields.
 */
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata.sql;

namespace oracle.bi.ui.cs.svs.metadata.rpd {
[ClientVersion(new double[] {2})] 
	public class FormulaRPDProperties : IExternalizable { 
	private AggregationRule? aggrRule; 
[ClientVersion(new double[] {4})] 
	private DataType? codeDataType; 
[ClientVersion(new double[] {4})] 
	private string codeSqlFormula; 
	private string columnHeading; 
	private string columnId; 
	private DataType? dataType; 
	private string displayFormula; 
	private bool isDoubleColumn; 
	private string sqlFormula; 
	private string tableHeading; 
	public AggregationRule? AggrRule
	{ 
		get { return aggrRule; }
		set { aggrRule = value; }
	}
	public DataType? CodeDataType
	{ 
		get { return codeDataType; }
		set { codeDataType = value; }
	}
	public string CodeSqlFormula
	{ 
		get { return codeSqlFormula; }
		set { codeSqlFormula = value; }
	}
	public string ColumnHeading
	{ 
		get { return columnHeading; }
		set { columnHeading = value; }
	}
	public string ColumnId
	{ 
		get { return columnId; }
		set { columnId = value; }
	}
	public DataType? DataType
	{ 
		get { return dataType; }
		set { dataType = value; }
	}
	public string DisplayFormula
	{ 
		get { return displayFormula; }
		set { displayFormula = value; }
	}
	public bool IsDoubleColumn
	{ 
		get { return isDoubleColumn; }
		set { isDoubleColumn = value; }
	}
	public string SqlFormula
	{ 
		get { return sqlFormula; }
		set { sqlFormula = value; }
	}
	public string TableHeading
	{ 
		get { return tableHeading; }
		set { tableHeading = value; }
	}
	static FormulaRPDProperties (){
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.rpd.FormulaRPDProperties",
			"oracle.bi.ui.cs.svs.metadata.rpd.FormulaRPDProperties");
	}

	// Reads in the exact order WriteExternal writes; the two code fields pass 4, matching their
	// ClientVersion attribute, and isDoubleColumn is read as a raw boolean rather than through
	// CSSerializer.
	public virtual void ReadExternal(AMFObjectInput input)
	{
		aggrRule = (AggregationRule?) CSSerializer.ReadObject(input);
		codeDataType = (DataType?) CSSerializer.ReadObject(input, 4);
		codeSqlFormula = (string) CSSerializer.ReadObject(input, 4);
		columnHeading = (string) CSSerializer.ReadObject(input);
		columnId = (string) CSSerializer.ReadObject(input);
		dataType = (DataType?) CSSerializer.ReadObject(input);
		displayFormula = (string) CSSerializer.ReadObject(input);
		isDoubleColumn = input.ReadBoolean();
		sqlFormula = (string) CSSerializer.ReadObject(input);
		tableHeading = (string) CSSerializer.ReadObject(input);
	}
	public virtual void WriteExternal(AMFObjectOutput output)
	{	double targetVersion = output.TargetVersion;
		if (!VersionUtil.isSupportedByServer(targetVersion, 2)) {
			BISvsException.ThrowException ("Backward compatibility check failure: " + GetType().FullName, (ILog) null);
		}
		CSSerializer.WriteObject(output, aggrRule);
		CSSerializer.WriteObject(output, codeDataType, 4);
		CSSerializer.WriteObject(output, codeSqlFormula, 4);
		CSSerializer.WriteObject(output, columnHeading);
		CSSerializer.WriteObject(output, columnId);
		CSSerializer.WriteObject(output, dataType);
		CSSerializer.WriteObject(output, displayFormula);
		// Written directly as a boolean, so the matching read must use ReadBoolean at the same
		// position.
		output.WriteBoolean(isDoubleColumn);
		CSSerializer.WriteObject(output, sqlFormula);
		CSSerializer.WriteObject(output, tableHeading);
	}

} // class FormulaRPDProperties
} // namespace
