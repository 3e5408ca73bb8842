/*
 * Describes a presentation column: aggregation rule and whether it can be aggregated, data types,
 * code SQL formula, dimension id, hierarchy and nullability flags, and its list of
 * PresentationColumnLevel entries. Its AMF read and write follow one fixed field order and then
 * defer to MetadataObjDefn, mixing CSSerializer objects with raw booleans. The code fields carry
 * version 4, like the matching fields of FormulaRPDProperties.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata.sql;

namespace oracle.bi.ui.cs.svs.metadata.rpd {
	public class PresentationColumn : MetadataObjDefn, IExternalizable { 
	private AggregationRule? aggrRule; 
	private bool aggregatable; 
[ClientVersion(new double[] {4})] 
	private DataType? codeDataType; 
[ClientVersion(new double[] {4})] 
	private string codeSqlFormula; 
	private DataType? dataType; 
	private string dimensionId; 
	private bool hierarchical; 
	private bool isDoubleColumn; 
	/// <summary>
	/// Hierarchy levels of the column, streamed as a typed generic list.
	/// </summary>
	private List<PresentationColumnLevel> levels; 
	private bool _nullable; 
	public AggregationRule? AggrRule
	{ 
		get { return aggrRule; }
		set { aggrRule = value; }
	}
	public bool Aggregatable
	{ 
		get { return aggregatable; }
		set { aggregatable = value; }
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
	public DataType? DataType
	{ 
		get { return dataType; }
		set { dataType = value; }
	}
	public string DimensionId
	{ 
		get { return dimensionId; }
		set { dimensionId = value; }
	}
	public bool Hierarchical
	{ 
		get { return hierarchical; }
		set { hierarchical = value; }
	}
	public bool IsDoubleColumn
	{ 
		get { return isDoubleColumn; }
		set { isDoubleColumn = value; }
	}
	public List<PresentationColumnLevel> Levels
	{ 
		get { return levels; }
		set { levels = value; }
	}
	public bool Nullable
	{ 
		get { return _nullable; }
		set { _nullable = value; }
	}
	/// <summary>
	/// Also registers the PresentationColumnLevel alias, so it is in place as soon as
	/// PresentationColumn is first used and before its levels list is read, whether or not
	/// PresentationColumnLevel's own static constructor has run.
	/// </summary>
	static PresentationColumn (){
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.rpd.PresentationColumn",
			"oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn");
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.rpd.PresentationColumnLevel",
			"oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumnLevel");
	}

	public override void ReadExternal(AMFObjectInput input)
	{
		aggrRule = (AggregationRule?) CSSerializer.ReadObject(input);
		aggregatable = input.ReadBoolean();
		codeDataType = (DataType?) CSSerializer.ReadObject(input, 4);
		codeSqlFormula = (string) CSSerializer.ReadObject(input, 4);
		dataType = (DataType?) CSSerializer.ReadObject(input);
		dimensionId = (string) CSSerializer.ReadObject(input);
		hierarchical = input.ReadBoolean();
		isDoubleColumn = input.ReadBoolean();
		// The list type is passed explicitly, unlike the plain ReadObject calls, so the result can
		// be cast to List<PresentationColumnLevel>; WriteExternal writes the list with the
		// ordinary WriteObject.
		levels = (List<PresentationColumnLevel>) CSSerializer.ReadGenericObject(input, typeof (List<
			PresentationColumnLevel>));
		_nullable = input.ReadBoolean();
		base.ReadExternal(input);
	}
	/// <summary>
	/// Four booleans are interleaved with object writes; each must sit at the same position as its
	/// ReadBoolean in ReadExternal, or every later field shifts.
	/// </summary>
	public override void WriteExternal(AMFObjectOutput output)
	{
		CSSerializer.WriteObject(output, aggrRule);
		output.WriteBoolean(aggregatable);
		CSSerializer.WriteObject(output, codeDataType, 4);
		CSSerializer.WriteObject(output, codeSqlFormula, 4);
		CSSerializer.WriteObject(output, dataType);
		CSSerializer.WriteObject(output, dimensionId);
		output.WriteBoolean(hierarchical);
		output.WriteBoolean(isDoubleColumn);
		CSSerializer.WriteObject(output, levels);
		output.WriteBoolean(_nullable);
		base.WriteExternal(output);
	}

} // class PresentationColumn
} // namespace
