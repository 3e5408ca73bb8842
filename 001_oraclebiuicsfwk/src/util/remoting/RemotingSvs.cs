/*
 * Reads and writes AMF remoting packets. The constructor registers the enum, message, map, list,
 * array and GenericResult proxies on the shared class proxy service, so they are in place when
 * objects in a packet are written or read. Serialization puts an AMF3 writer and a legacy writer
 * over the same base stream. It then writes the version, the header count and headers, and the
 * message count and messages. Deserialization builds the matching pair of readers and lets
 * AMF3Packet read itself. Both directions set the target version on the stream and pass any
 * exception to BISvsException.ThrowException with this class's logger.
 */
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util.remoting.messages;
using oracle.bi.ui.cs.fwk.util.remoting;
using oracle.bi.ui.cs.fwk.service;

using System;
using System.IO;
using System.Linq;

namespace oracle.bi.ui.cs.fwk.util.remoting
{
    public class RemotingSvs
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(RemotingSvs));

        public RemotingSvs()
        {
            ClassProxySvs classProxySvs = BISvsManagerBase.GetClassProxySvs();
            classProxySvs.RegisterProxy(new EnumProxy(CSTypeUtil.TYPE_ENUM));
            classProxySvs.RegisterProxy(new MessageProxy(typeof(IMessage)));
            classProxySvs.RegisterProxy(new MapProxy(CSTypeUtil.TYPE_IDICTIONARY));
            classProxySvs.RegisterProxy(new CollectionProxy(CSTypeUtil.TYPE_ILIST));
            classProxySvs.RegisterProxy(new ArrayProxy(CSTypeUtil.TYPE_ARRAY));
            classProxySvs.RegisterProxy(new GenericResultProxy(typeof(GenericResult)));
        }

        //
        // Serialize an AMF3 Packet to a stream
        //

        public void SerializePacket(AMF3Packet packet, BinaryWriter strm, double targetVersion)
        {
            try
            {
                AMFObjectOutput AMF3oStrm = GetAMF3Serializer(strm);
                // Both writers share the base stream; the legacy writer also receives the AMF3
                // writer.
                LegacyObjectOutput oStrm = new LegacyObjectOutput(strm.BaseStream, AMF3oStrm);

                // Set before any write, so that version-dependent writes further down see it.
                oStrm.TargetVersion = targetVersion;
                // Layout: version short, header count short, headers, message count short, then
                // messages.
                oStrm.WriteShort(packet.GetVersion());

                Int32 headerCount = packet.GetHeaderCount();
                oStrm.WriteShort(headerCount);
                // A zero count writes nothing more for that section.
                if (headerCount > 0)
                {
                    foreach (AMF3Header header in packet.GetHeaders())
                    {
                        WriteHeader(header, oStrm);
                    }
                }
                // Messages
                Int32 msgCount = packet.GetMessageCount();
                oStrm.WriteShort(msgCount);
                if (msgCount > 0)
                {
                    foreach (AMF3Message msg in packet.GetMessages())
                    {
                        WriteMessage(msg, oStrm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the writes goes here, and bytes already written stay on the
                // stream.
                BISvsException.ThrowException(ex, log);
            }
        }

        //
        // Deserialize an AMF3 Packet from a stream and create an AMF3Packet.
        //

        public AMF3Packet DeserializePacket(BinaryReader strm, double targetVersion)
        {
            try
            {
                AMFObjectInput AMF3oStrm = GetAMF3DeSerializer(strm);
                LegacyObjectInput oStrm = new LegacyObjectInput(strm.BaseStream, AMF3oStrm);
                oStrm.TargetVersion = targetVersion;

                AMF3Packet pkt = new AMF3Packet();

                pkt.Deserialize(oStrm);

                return pkt;
            }
            catch (Exception ex)
            {
                BISvsException.ThrowException(ex, log);
            }

            // Reached only if ThrowException returns instead of throwing.
            return null;
        }

        //
        // Methods for serialization
        //               

        protected void WriteHeader(AMF3Header header, AMFObjectOutput ostrm)
        {
            // Header layout: name as UTF, the must-understand flag, length -1, then the value
            // object.
            ostrm.WriteUTF(header.GetName());
            ostrm.WriteBoolean(header.IsMustUnderstand());

            // Pkt length - write out 0xFFFF FFFF for compatibility with AMFConnection.
            // AMFConnection doesn't really use it.
            ostrm.WriteInt(-1);

            // Clear the reference lookup tables between each message or header in a packet.
            ostrm.Clear();
            // Write header data
            ostrm.WriteObject(header.GetDataValue());
        }

        protected void WriteMessage(AMF3Message message, AMFObjectOutput ostrm)
        {
            //Write URI
            String targetURI = message.GetTargetURI();
            // A null URI is written as the literal text "null", not as an empty string.
            if (targetURI == null)
            {
                ostrm.WriteUTF("null");
            }
            else
            {
                ostrm.WriteUTF(targetURI);
            }

            //Write Response URI
            String responseURI = message.GetResponseURI();
            if (responseURI == null)
            {
                ostrm.WriteUTF("null");
            }
            else
            {
                ostrm.WriteUTF(responseURI);
            }

            // Pkt length - write out 0xFFFF FFFF for compatibility with AMFConnection.
            // AMFConnection doesn't really use it.
            ostrm.WriteInt(-1);
            // Clear the reference lookup tables between each message or header in a packet.
            ostrm.Clear();
            // Write message data
            ostrm.WriteObject(message.GetDataValue());
        }

        //
        // Private - Serialization methods.
        //
        private AMFObjectOutput GetAMF3Serializer(BinaryWriter strm)
        {
            // Builds a new AMF3 writer for each packet over the writer's base stream.
            return new AMF3ObjectOutput(strm.BaseStream);
        }

        private AMFObjectInput GetAMF3DeSerializer(BinaryReader strm)
        {
            return new AMF3ObjectInput(strm.BaseStream);
        }
    }
}
