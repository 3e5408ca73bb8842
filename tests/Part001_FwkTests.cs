using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util.remoting.messages;
using Xunit;

namespace Tests
{
    // A typed, non-externalizable class; "__" is the inner-class marker that goes out as "$".
    public class Part001Fwk__Node
    {
        public string Name { get; set; }
        public Part001Fwk__Node Next { get; set; }
        public object Other { get; set; }
        public DateTime When { get; set; }
        public AsyncInvocResultStatus State { get; set; }
        public object Lang { get; set; }
        public long Count { get; set; }
    }

    public class Part001_FwkTests
    {
        // One remoting packet holding one message, made by 001's own writer.
        internal static byte[] Pack(object body)
        {
            var packet = new AMF3Packet();
            var msg = new AMF3Message();
            msg.SetResponseURI("/0");
            msg.SetData(body);
            packet.AddMessage(msg, true);
            var mem = new MemoryStream();
            BISvsManagerBase.GetRemotingSvs().SerializePacket(packet, new BinaryWriter(mem), 1.0);
            return mem.ToArray();
        }

        internal static object Unpack(Stream s)
        {
            // Only the first message is read; Pack always writes exactly one.
            return BISvsManagerBase.GetRemotingSvs().DeserializePacket(new BinaryReader(s), 1.0).GetMessages()[0].GetDataValue();
        }

        // Answers one POST on a free loopback port with the given reply; returns the base URL.
        internal static string Serve(object reply, Action<RemotingMessage> seen)
        {
            // Binding port 0 lets the system pick a free loopback port; the probe is stopped again
            // so that HttpListener can take that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // The thread answers exactly one request and then stops the listener, so each Serve
            // call backs exactly one Invoke. Being a background thread, it cannot keep the test
            // process alive if no request ever arrives.
            new Thread(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                var body = new MemoryStream();
                ctx.Request.InputStream.CopyTo(body);
                // CopyTo leaves the stream at its end, so it must be rewound before Unpack reads
                // the packet.
                body.Position = 0;
                seen?.Invoke((RemotingMessage)Unpack(body));
                byte[] bytes = Pack(reply);
                // The length is set before the first write so the whole reply is sent with a known
                // length.
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
                listener.Stop();
            }) { IsBackground = true }.Start();
            string conn = BIController.GetInstance().InitConnectionSync(null, "http://127.0.0.1:" + port + "/bi");
            // A bounded timeout makes a missing reply fail the test instead of blocking it.
            BIController.GetInstance().SetInvocationTimeoutSync(conn, 20000);
            return conn;
        }

        private static object Invoke(string conn, params object[] args)
        {
            return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.Echo", "ping", null, conn, null, null, null, args);
        }

        [Fact]
        public void TypedGraphRoundTripsThroughRemotingSvs()
        {
            var when = new DateTime(2021, 3, 4, 5, 6, 7, 890);
            var err = new InvocError { ErrorCode = "E1", Message = "boom" };
            // Other points at the same error that goes into Errors, so the round trip can show
            // that a shared reference stays one object.
            var node = new Part001Fwk__Node { Name = "n", When = when, State = AsyncInvocResultStatus.PENDING, Other = err, Lang = new CultureInfo("he-IL") };
            // This self-reference checks that object references survive the round trip and that
            // the cycle does not recurse forever.
            node.Next = node;
            var result = new AsyncInvocResult { Errors = new List<InvocError> { err }, Result = node, Status = AsyncInvocResultStatus.ERROR };
            byte[] bytes = Pack(new AcknowledgeMessage { body = result });

            // Class names go out the server's way, enums by name.
            string text = Encoding.UTF8.GetString(bytes);
            Assert.Contains("flex.messaging.messages.AcknowledgeMessage", text);
            Assert.Contains("oracle.bi.nanserver.fwk.service.AsyncInvocResultImpl", text);
            Assert.Contains("oracle.bi.nanserver.fwk.service.AsyncInvocResultStatus", text);
            Assert.Contains("Tests.Part001Fwk$Node", text);
            Assert.Contains("PENDING", text);
            Assert.Contains("iw_IL", text);
            Assert.DoesNotContain("oracle.bi.ui.cs", text);

            // ...and come back as the client's classes, with references kept.
            var back = (AsyncInvocResult)((AcknowledgeMessage)Unpack(new MemoryStream(bytes))).body;
            var n = (Part001Fwk__Node)back.Result;
            Assert.Equal(AsyncInvocResultStatus.ERROR, back.Status);
            Assert.Same(n, n.Next);
            Assert.Same(back.Errors[0], n.Other);
            Assert.Equal("n", n.Name);
            Assert.Equal(when, n.When);
            Assert.Equal(AsyncInvocResultStatus.PENDING, n.State);
            Assert.Equal("he-IL", n.Lang.ToString());
            // Externalizable fields are read in the order written, a null in the middle included.
            Assert.Equal(new[] { "E1", null, null, "boom" },
                new[] { back.Errors[0].ErrorCode, back.Errors[0].ErrorCodeMessage, back.Errors[0].ErrorDetails, back.Errors[0].Message });
        }

        [Fact]
        public void InvokeReturnsResultPlainAndAsyncWrapped()
        {
            RemotingMessage req = null;
            string conn = Serve(new AcknowledgeMessage { body = "pong" }, m => req = m);
            Assert.Equal("pong", Invoke(conn, "x"));
            // Even a plain call goes out as invokeAsync, with service and method first and the
            // call's own arguments in slot 7.
            Assert.Equal("invokeAsync", req.operation);
            var args = (object[])req.body;
            Assert.Equal("oracle.bi.nanserver.svs.Echo", args[0]);
            Assert.Equal("ping", args[1]);
            Assert.Equal(new object[] { "x" }, (object[])args[7]);

            // The first listener stopped after its single reply, so this call is served on a fresh
            // port.
            conn = Serve(new AcknowledgeMessage { body = new AsyncInvocResult { Result = 42, Status = AsyncInvocResultStatus.COMPLETE } }, null);
            Assert.Equal(42, Invoke(conn));
        }

        [Fact]
        public void InvokeThrowsBISvsExceptionOnErrorMessage()
        {
            string conn = Serve(new ErrorMessage { faultCode = "Server.Security", faultString = "Invalid password" }, null);
            var ex = Assert.Throws<BISvsException>(() => Invoke(conn));
            Assert.Contains("Invalid password", ex.Message);
            Assert.Equal("Server.Security", ex.GetCode());
        }

        [Fact]
        public void ReadFullyHonoursLengthAndNumbersParseInvariant()
        {
            var input = new AMF3ObjectInput(new MemoryStream(new byte[] { 1, 2, 3, 4 }));
            var buf = new byte[8];
            // This reads 3 bytes into buf starting at offset 2, giving buf[2..4] = 1, 2, 3 and
            // leaving the fourth input byte unread.
            input.ReadFully(buf, 2, 3);
            Assert.Equal(new byte[] { 0, 0, 1, 2, 3, 0, 0, 0 }, buf);
            Assert.Equal(4, input.ReadByte());

            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            // German culture uses a comma as the decimal separator, so a culture-bound parse would
            // misread "4.1".
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.True(VersionUtil.isSupportedServerVersion("4.1"));
                Assert.False(VersionUtil.isSupportedServerVersion("5"));
                // A whole double fills a long property; one with a fraction is not cut down to fit.
                var node = new Part001Fwk__Node();
                ClassUtil.SetFieldValues(node, new[] { "Count" }, new object[] { 7.0 }, null);
                ClassUtil.SetFieldValues(node, new[] { "Count" }, new object[] { 5.25 }, null);
                Assert.Equal(7L, node.Count);
            }
            finally { Thread.CurrentThread.CurrentCulture = saved; }
        }
    }
}
