/*
 * Extends a list item with a nullable current-value type and carries it over AMF. The static
 * constructor registers an alias so the remote class name resolves to this type.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.datamodel;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class PromptListItem : ListItem, IExternalizable
    {    

    	private PromptListItem__ECurrentValueType? currentValueType;

    	public PromptListItem__ECurrentValueType? CurrentValueType
    	{
    		get
    		{
        		return currentValueType;
    		}
    		set
    		{
        		currentValueType = value;
    		}
    	}

	static PromptListItem()
	{
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.PromptListItem", "oracle.bi.ui.cs.svs.datamodel.PromptListItem");
	}


	public
	PromptListItem()
	{
	}

	// (de)serialization

	public override void ReadExternal(AMFObjectInput input)
	{
		// The subclass value is read before the base fields, the same order WriteExternal writes
		// them. A null read here leaves the nullable enum empty.
		this.currentValueType = (PromptListItem__ECurrentValueType?)CSSerializer.ReadObject(input);

	    base.ReadExternal(input);
	}

	public override void WriteExternal(AMFObjectOutput output)
	{
		CSSerializer.WriteObject(output, this.currentValueType);

	    base.WriteExternal(output);
	}

    }
}
