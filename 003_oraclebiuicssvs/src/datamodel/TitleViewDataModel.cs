/*
 * Extends the text-view model with a creation time, logo bytes, logo file name, logo URL, a
 * subtitle and a title. The static constructor maps the remote class name to this type. The two
 * serialization methods stream these six fields in one fixed order before handing off to the base
 * class.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class TitleViewDataModel : TextViewDataModel, ITitleViewDataModel, IExternalizable {

	private string createdTime;

	private byte[] logoBytes;

	private string logoFileName;

	private string logoUrl;

	private string subTitle;

	private string title;

	public string CreatedTime
	{
		get
		{
			return createdTime;
		}
		set
		{
			createdTime = value;
		}
	}

	public byte[] LogoBytes
	{
		get
		{
			return logoBytes;
		}
		set
		{
			logoBytes = value;
		}
	}

	public string LogoFileName
	{
		get
		{
			return logoFileName;
		}
		set
		{
			logoFileName = value;
		}
	}

	public string LogoUrl
	{
		get
		{
			return logoUrl;
		}
		set
		{
			logoUrl = value;
		}
	}

	public string SubTitle
	{
		get
		{
			return subTitle;
		}
		set
		{
			subTitle = value;
		}
	}

	public string Title
	{
		get
		{
			return title;
		}
		set
		{
			title = value;
		}
	}

	static TitleViewDataModel()
	{
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.TitleViewDataModelImpl", "oracle.bi.ui.cs.svs.datamodel.TitleViewDataModel");
	}


	public
	TitleViewDataModel()
	{
	}

	// (de)serialization

	public override void ReadExternal(AMFObjectInput input)
	{
		this.createdTime = (string) CSSerializer.ReadObject(input);
		// The logo bytes are read as an array with byte element type, while WriteExternal writes
		// them through the generic WriteObject, so these two calls must stay paired.
		this.logoBytes = (byte[]) CSSerializer.ReadArrayObject(input, typeof(byte));
		this.logoFileName = (string) CSSerializer.ReadObject(input);
		this.logoUrl = (string) CSSerializer.ReadObject(input);
		this.subTitle = (string) CSSerializer.ReadObject(input);
		this.title = (string) CSSerializer.ReadObject(input);

	    // The base text-view fields follow the six title fields, so any added field must go in the
	    // same position in both methods.
	    base.ReadExternal(input);
	}

	public override void WriteExternal(AMFObjectOutput output)
	{
		CSSerializer.WriteObject(output, this.createdTime);
		CSSerializer.WriteObject(output, this.logoBytes);
		CSSerializer.WriteObject(output, this.logoFileName);
		CSSerializer.WriteObject(output, this.logoUrl);
		CSSerializer.WriteObject(output, this.subTitle);
		CSSerializer.WriteObject(output, this.title);

	    base.WriteExternal(output);
	}

    }
}
