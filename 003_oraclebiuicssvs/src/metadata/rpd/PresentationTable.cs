/*
 * Models a presentation table as a node in a tree: it holds its columns, nested child tables, the
 * name of its parent table and a reference to its root SubjectArea. Both lists are read with
 * ReadGenericObject and their element type. Child tables are of this same type, so their contents
 * pass through these same read and write methods.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata.sql;

namespace oracle.bi.ui.cs.svs.metadata.rpd {
	public class PresentationTable : MetadataObjDefn, IExternalizable { 
	private List<PresentationColumn> columns; 
	private string parentTableName; 
	private SubjectArea rootSubjectArea; 
	private List<PresentationTable> tables; 
	public List<PresentationColumn> Columns
	{ 
		get { return columns; }
		set { columns = value; }
	}
	public string ParentTableName
	{ 
		get { return parentTableName; }
		set { parentTableName = value; }
	}
	public SubjectArea RootSubjectArea
	{ 
		get { return rootSubjectArea; }
		set { rootSubjectArea = value; }
	}
	public List<PresentationTable> Tables
	{ 
		get { return tables; }
		set { tables = value; }
	}
	/// <summary>
	/// Registers PresentationColumn's alias too, so it is in place once this type is used and
	/// before the columns list is read.
	/// </summary>
	static PresentationTable (){
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.rpd.PresentationTable",
			"oracle.bi.ui.cs.svs.metadata.rpd.PresentationTable");
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.rpd.PresentationColumn",
			"oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn");
	}

	/// <summary>
	/// The order is columns, parent name, root subject area, child tables, then base fields;
	/// WriteExternal must keep the same order.
	/// </summary>
	public override void ReadExternal(AMFObjectInput input)
	{
		columns = (List<PresentationColumn>) CSSerializer.ReadGenericObject(input, typeof (List<PresentationColumn>
			));
		parentTableName = (string) CSSerializer.ReadObject(input);
		rootSubjectArea = (SubjectArea) CSSerializer.ReadObject(input);
		tables = (List<PresentationTable>) CSSerializer.ReadGenericObject(input, typeof (List<
			PresentationTable>));
		base.ReadExternal(input);
	}
	public override void WriteExternal(AMFObjectOutput output)
	{
		CSSerializer.WriteObject(output, columns);
		CSSerializer.WriteObject(output, parentTableName);
		CSSerializer.WriteObject(output, rootSubjectArea);
		CSSerializer.WriteObject(output, tables);
		base.WriteExternal(output);
	}

} // class PresentationTable
} // namespace
