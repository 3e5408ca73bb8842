/*
 * A dense table model that registers its remote alias and otherwise serializes exactly as
 * TableDataModel, so its wire form is the one defined along the base chain.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class TableDataModelDense : TableDataModel, IExternalizable {


	static TableDataModelDense()
	{
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.TableDataModelDenseImpl", "oracle.bi.ui.cs.svs.datamodel.TableDataModelDense");
	}


	public
	TableDataModelDense()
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
