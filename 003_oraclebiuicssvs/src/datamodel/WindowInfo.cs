/*
 * Carries two integers for a window over master slices, a start slice and a total slice count. It
 * has no base class and serializes both values as raw ints.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class WindowInfo : IExternalizable
    {

	private int masterStartSlice;

	private int masterTotalSlices;

	public int MasterStartSlice
	{
		get
		{
			return masterStartSlice;
		}
		set
		{
			masterStartSlice = value;
		}
	}

	public int MasterTotalSlices
	{
		get
		{
			return masterTotalSlices;
		}
		set
		{
			masterTotalSlices = value;
		}
	}

	static WindowInfo()
	{
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.WindowInfo", "oracle.bi.ui.cs.svs.datamodel.WindowInfo");
	}


	public
	WindowInfo()
	{
	}

	// (de)serialization

	public virtual void ReadExternal(AMFObjectInput input)
	{
		// Start is read before total, matching WriteExternal. As plain ints neither can be null,
		// and both are zero in a new instance.
		this.masterStartSlice = input.ReadInt();
		this.masterTotalSlices = input.ReadInt();

	}

	public virtual void WriteExternal(AMFObjectOutput output)
	{
		output.WriteInt(this.masterStartSlice);
		output.WriteInt(this.masterTotalSlices);

	}

    }
}
