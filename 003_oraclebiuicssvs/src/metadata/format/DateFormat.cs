/*
 * Stores an optional date-format enum value and a display time-zone string, serialized in that
 * order before the base data-format fields.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.format
{
	public class DateFormat : DataFormat, IExternalizable
	{
		private DateFormat__DateFormatEnum? dateFormat;

		private string displayTimeZone;

		/// <summary>
		/// The Member suffix avoids clashing with the class name, which C# does not allow for a
		/// member.
		/// </summary>
		public DateFormat__DateFormatEnum? DateFormatMember
		{
			set
			{
				dateFormat = value;
			}
			get
			{
				return dateFormat;
			}
		}

		public string DisplayTimeZone
		{
			set
			{
				displayTimeZone = value;
			}
			get
			{
				return displayTimeZone;
			}
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			// A null read leaves the field null rather than defaulting to the enum's first value.
			dateFormat = (DateFormat__DateFormatEnum?) CSSerializer.ReadObject(input);
			displayTimeZone = (string)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, dateFormat);
			CSSerializer.WriteObject(output, displayTimeZone);
			base.WriteExternal(output);
		}

		static DateFormat()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.DateFormat", "oracle.bi.ui.cs.svs.metadata.format.DateFormat");
		}
	}
}
