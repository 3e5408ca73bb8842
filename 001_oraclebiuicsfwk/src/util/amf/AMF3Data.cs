/*
 * Holds one value tagged with a LegacyDataType. Deserialize reads the tag byte and then has the
 * stream read the value for that tag.
 */
namespace oracle.bi.ui.cs.fwk.util.amf
{
	using System;

	public class AMF3Data
	{
		protected LegacyDataType type;
		protected object value;

		public void Deserialize(LegacyObjectInput istrm)
		{
			// The byte is parsed as a numeric enum string, which Enum.Parse accepts even when no
			// member has that value.
			type = (LegacyDataType)Enum.Parse(typeof(LegacyDataType), istrm.ReadByte().ToString());
			value = istrm.ReadObjectByType(type);
		}

		public override string ToString()
		{
			return ClassUtil.ToStr(this);
		}

		public LegacyDataType GetLegacyDataType()
		{
			return type;
		}

		public void SetLegacyDataType(LegacyDataType type)
		{
			this.type = type;
		}

		public object GetValue()
		{
			return value;
		}

		public void SetValue(object value)
		{
			this.value = value;
		}

	}

}
