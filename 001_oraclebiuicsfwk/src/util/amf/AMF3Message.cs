/*
 * Holds one message body: a target URI, a response URI, a length and an AMF3Data value.
 * deserialize reads them in that order and calls Clear on the stream before the value. The URIs
 * and the data can also be set directly. GetStatusSuffix derives a reply suffix from the type of
 * the body value.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.remoting.messages;

namespace oracle.bi.ui.cs.fwk.util.amf
{
	public class AMF3Message
	{
		protected string targetURI;
		protected string responseURI;
		protected int length;
		protected AMF3Data data;

		public void deserialize(LegacyObjectInput istrm)
		{
			targetURI = istrm.ReadUTF();
			responseURI = istrm.ReadUTF();
			length = istrm.ReadInt();
			istrm.Clear();
			data = new AMF3Data();
			data.Deserialize(istrm);
		}

		public override string ToString()
		{
			return ClassUtil.ToStr(this);
		}

		public string GetTargetURI()
		{
			return targetURI;
		}

		public void SetTargetURI(string targetURI)
		{
			this.targetURI = targetURI;
		}

		public string GetResponseURI()
		{
			return responseURI;
		}

		public void SetResponseURI(string responseURI)
		{
			this.responseURI = responseURI;
		}

		/// <summary>
		/// Only an AcknowledgeMessage that is not an ErrorMessage gives "/onResult"; an
		/// ErrorMessage, null, or any other value gives "/onStatus".
		/// </summary>
		public string GetStatusSuffix()
		{
			object result = GetDataValue();
			if( result is ErrorMessage) {
				return "/onStatus";
			} else if( result is AcknowledgeMessage) {
				return "/onResult";
			}
			return "/onStatus";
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

		public void SetData(AMF3Data data)
		{
			this.data = data;
		}

		/// <summary>
		/// Reuses the existing AMF3Data when there is one and always retags it OBJECT; an argument
		/// whose static type is AMF3Data binds to the other overload instead.
		/// </summary>
		public void SetData(object obj)
		{
			if (data == null)
			{
				data = new AMF3Data();
			}
			data.SetLegacyDataType(LegacyDataType.OBJECT);
			data.SetValue(obj);
		}


	}

}
