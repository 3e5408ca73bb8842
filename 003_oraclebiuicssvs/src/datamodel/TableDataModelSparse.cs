/*
 * A sparse table model whose rows are kept as a list of hashtables. The rows are sent over AMF
 * ahead of the inherited table fields.
 */
using System.Collections.Generic;
using System.Collections;

using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class TableDataModelSparse : TableDataModel, IExternalizable {

	private List<Hashtable> data;

	public List<Hashtable> Data
	{
		get
		{
			return data;
		}
		set
		{
			data = value;
		}
	}

	static TableDataModelSparse()
	{
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.TableDataModelSparseImpl", "oracle.bi.ui.cs.svs.datamodel.TableDataModelSparse");
	}


	public
	TableDataModelSparse()
	{
	}

	// (de)serialization

	public override void ReadExternal(AMFObjectInput input)
	{
		// The row data is read first and then the base fields, matching the order WriteExternal
		// uses. Reordering either side would misalign the stream.
		this.data = (List<Hashtable>) CSSerializer.ReadGenericObject(input, typeof(List<Hashtable>));

	    base.ReadExternal(input);
	}

	public override void WriteExternal(AMFObjectOutput output)
	{
		CSSerializer.WriteObject(output, this.data);

	    base.WriteExternal(output);
	}

    }
}
