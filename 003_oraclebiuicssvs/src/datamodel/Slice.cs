/*
 * Holds one slice of a data model: a property map keyed by the slice-property enum, an integer
 * index and a list of items, all carried over AMF. The static constructor registers aliases for
 * this class, its property enum and Item, so incoming objects map to local types. ReadExternal and
 * WriteExternal must keep the same field order.
 */
using System;
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class Slice : DataModelElementImpl, IExternalizable
    {

	private Dictionary<Slice__SliceProperty, Object> enumPropValueMap;

	private int index;

	private List<Item> items;

	public Dictionary<Slice__SliceProperty, object> EnumPropValueMap
	{
		get
		{
			return enumPropValueMap;
		}
		set
		{
			enumPropValueMap = value;
		}
	}

	public int Index
	{
		get
		{
			return index;
		}
		set
		{
			index = value;
		}
	}

	public List<Item> Items
	{
		get
		{
			return items;
		}
		set
		{
			items = value;
		}
	}

	static Slice()
	{
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.Slice", "oracle.bi.ui.cs.svs.datamodel.Slice");
		// The remote nested-class name uses a dollar sign where the local type name uses a double
		// underscore.
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.Slice$SliceProperty", "oracle.bi.ui.cs.svs.datamodel.Slice__SliceProperty");
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.Item", "oracle.bi.ui.cs.svs.datamodel.Item");
	}


	public
	Slice()
	{
	}

	// (de)serialization

	public override void ReadExternal(AMFObjectInput input)
	{
		this.enumPropValueMap = (Dictionary<Slice__SliceProperty, object>) CSSerializer.ReadGenericObject(input, typeof(Dictionary<Slice__SliceProperty, object>));
		// The index is read as a raw int rather than through CSSerializer, so it cannot be null
		// and both sides must use the int form.
		this.index = input.ReadInt();
		this.items = (List<Item>) CSSerializer.ReadGenericObject(input, typeof(List<Item>));

	    base.ReadExternal(input);
	}

	public override void WriteExternal(AMFObjectOutput output)
	{
		CSSerializer.WriteObject(output, this.enumPropValueMap);
		output.WriteInt(this.index);
		CSSerializer.WriteObject(output, this.items);

	    base.WriteExternal(output);
	}

    }
}
