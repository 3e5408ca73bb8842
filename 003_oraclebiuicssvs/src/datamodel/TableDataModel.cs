/*
 * A table data model type that adds no fields of its own. It registers its remote alias and hands
 * both serialization directions unchanged to DataModel.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class TableDataModel : DataModel, ITableDataModel, IExternalizable {


	static TableDataModel()
	{
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.TableDataModelImpl", "oracle.bi.ui.cs.svs.datamodel.TableDataModel");
	}


	public
	TableDataModel()
	{
	}

	// (de)serialization

	public override void ReadExternal(AMFObjectInput input)
	{
	    base.ReadExternal(input);
	}

	public override void WriteExternal(AMFObjectOutput output)
	{
	    base.WriteExternal(output);
	}

    }
}
