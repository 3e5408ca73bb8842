/*
 * A treemap data model that wraps a cube data model and sends it over AMF ahead of the inherited
 * DataModel fields.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

using oracle.bi.ui.cs.svs.datamodel;


namespace oracle.bi.ui.cs.svs.datamodel.treemap
{
    public class TreemapDataModel : DataModel, ITreemapDataModel, IExternalizable {

	private ICubeDataModel cubeModel;

	public ICubeDataModel CubeModel
	{
		get
		{
			return cubeModel;
		}
		set
		{
			cubeModel = value;
		}
	}

	static TreemapDataModel()
	{
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.treemap.TreemapDataModelImpl", "oracle.bi.ui.cs.svs.datamodel.treemap.TreemapDataModel");
	}


	public
	TreemapDataModel()
	{
	}

	// (de)serialization

	public override void ReadExternal(AMFObjectInput input)
	{
		// The object read is cast to ICubeDataModel, so an incoming object of another type throws
		// at the cast. A null passes the cast and leaves the cube model empty.
		this.cubeModel = (ICubeDataModel) CSSerializer.ReadObject(input);

	    base.ReadExternal(input);
	}

	public override void WriteExternal(AMFObjectOutput output)
	{
		CSSerializer.WriteObject(output, this.cubeModel);

	    base.WriteExternal(output);
	}

    }
}
