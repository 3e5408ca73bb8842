/*
 * Reads one header from a LegacyObjectInput in this order: a UTF name, a must-understand flag and
 * a 32-bit length. It then calls Clear on the stream and reads the header's value as a fresh
 * AMF3Data. GetDataValue returns null if no data has been read.
 */
namespace oracle.bi.ui.cs.fwk.util.amf
{
	public class AMF3Header
	{
		protected string name;
		protected bool mustUnderstand;
		protected int length;
		protected AMF3Data data;

		public void Deserialize(LegacyObjectInput istrm)
		{
			name = istrm.ReadUTF();
			mustUnderstand = istrm.ReadBoolean();
			length = istrm.ReadInt();
			istrm.Clear();
			data = new AMF3Data();
			data.Deserialize(istrm);
		}

		public override string ToString()
		{
			return ClassUtil.ToStr(this);
		}

		public string GetName()
		{
			return name;
		}

		public bool IsMustUnderstand()
		{
			return mustUnderstand;
		}

		public int GetLength()
		{
			return length;
		}

		public AMF3Data GetData()
		{
			return data;
		}

		public object GetDataValue()
		{
			if (data == null)
			{
				return null;
			}
			return data.GetValue();
		}

	}

}
