/*
 * Reads an AMF packet envelope: a two-byte version that must be 3, a two-byte header count
 * followed by that many headers, and a two-byte message count followed by that many messages. Each
 * header and message deserializes itself from the same stream. The counts are stored alongside the
 * lists, and a list stays null when its count is zero and nothing is added later.
 */
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.exception;

namespace oracle.bi.ui.cs.fwk.util.amf {
    public class AMF3Packet {

        /// <summary>
        /// Defaults to 3 and is overwritten by Deserialize.
        /// </summary>
        protected int version = AMF3_VERSION;

        static readonly int AMF3_VERSION = 3;

        protected int headerCount;

        protected List<AMF3Header> headers;
     
        protected int messageCount;

        protected List<AMF3Message> messages;

        public void Deserialize(LegacyObjectInput istrm) {
            version = istrm.ReadUnsignedShort();            

            if(version != AMF3_VERSION) {
                throw new BISvsException("Unsupported AMF version: "+version);
            }

            // ReadUnsignedShort limits each count to the range 0 to 65535.
            headerCount = istrm.ReadUnsignedShort();
            if(headerCount > 0) {
                headers = new List<AMF3Header>(headerCount); // create
            }
            for(int i=0 ; i<headerCount ; i++) {
                AMF3Header header = new AMF3Header();
                header.Deserialize(istrm);
                // The count was already read from the stream, so this add does not increment it.
                AddHeader(header);
            }

            messageCount = istrm.ReadUnsignedShort();
            if(messageCount > 0) {
                messages = new List<AMF3Message>(messageCount);// create
            }
            for(int i=0 ; i<messageCount ; i++) {
                AMF3Message message = new AMF3Message();
                message.deserialize(istrm);
                AddMessage(message);
            }
        }

        public bool AddMessage(AMF3Message message) {
            return AddMessage(message, false);
        }

        /// <summary>
        /// Pass incrCount as true when building a packet by hand, so that the stored count matches
        /// the list; Deserialize passes false.
        /// </summary>
        public bool AddMessage(AMF3Message message, bool incrCount) {
            if(messages == null) {
                messages = new List<AMF3Message>();
            }

            if(incrCount) {
                ++messageCount;
            }

            messages.Add(message);

            return true;
        }

        public bool AddHeader(AMF3Header header) {
            return AddHeader(header, false);
        }

        public bool AddHeader(AMF3Header header, bool incrCount) {
            if(headers == null) {
                headers = new List<AMF3Header>();
            }

            if(incrCount) {
                ++headerCount;
            }

            headers.Add(header);

            return true;
        }

        public override string ToString() {
            return ClassUtil.ToStr(this);
        }

        public int GetHeaderCount() {
            return headerCount;
        }

        public List<AMF3Header> GetHeaders() {
            return headers;
        }

        public int GetMessageCount() {
            return messageCount;
        }

        public List<AMF3Message> GetMessages() {
            return messages;
        }

        public int GetVersion() {
            return version;
        }
    }
}
