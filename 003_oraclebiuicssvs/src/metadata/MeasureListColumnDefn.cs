/*
 * Marks a column definition as a measure list. It adds no fields, so its AMF read and write pass
 * straight to ColumnDefn, and its static constructor maps the oracle.bi.nanserver class name to
 * this class.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata
{
	public class MeasureListColumnDefn : ColumnDefn, IExternalizable
	{
		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
		{
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
		{
			base.WriteExternal(output);
		}

		static MeasureListColumnDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.MeasureListColumnDefn", "oracle.bi.ui.cs.svs.metadata.MeasureListColumnDefn");
		}

	}
}
