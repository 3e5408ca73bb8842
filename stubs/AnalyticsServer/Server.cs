// Stand-in for the analytics server that 006 (PELMELIO) talks to. It listens on 127.0.0.1 only,
// decodes the AMF3 remoting requests (POST <url>/messagebroker/cs/amf) with 001's own reader and
// answers with 001's writer and 003's model classes. What it answers comes from catalog.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util.remoting.messages;

namespace AnalyticsServer
{
    public class Server
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Services services;

        /// <summary>Base URL to give as the connection context, e.g. http://127.0.0.1:1234/analytics.</summary>
        public string Url { get; private set; }

        public Server(string dataFile)
        {
            services = new Services(Catalog.Load(dataFile));
        }

        public static string DefaultDataFile
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(Server).Assembly.Location), "catalog.xml"); }
        }

        public Server Start(int port = 0)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Url = "http://127.0.0.1:" + port + "/analytics";
            services.AnalyticsUrl = Url + "/saw.dll";
            new Thread(Loop) { IsBackground = true }.Start();
            return this;
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            try
            {
                byte[] reply;
                string path = ctx.Request.Url.AbsolutePath;
                if (path.EndsWith("/messagebroker/cs/amf"))
                    reply = Amf(ctx.Request.InputStream);
                else if (path.Contains("/api/"))
                    reply = services.Rest(ctx.Request.HttpMethod, path, ctx.Request.InputStream, ctx.Request.Headers["Authorization"], ctx.Response);
                else
                    reply = new byte[0];
                ctx.Response.ContentLength64 = reply.Length;
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("AnalyticsServer: " + e);
                ctx.Response.StatusCode = 500;
            }
            ctx.Response.Close();
        }

        /// <summary>
        /// The request body is [service, method, version, connection, pageId, parentClsName,
        /// accMethodName, args]; the answer is an AcknowledgeMessage with the result, or an
        /// ErrorMessage when the service refuses.
        /// </summary>
        private byte[] Amf(Stream input)
        {
            MemoryStream body = new MemoryStream();
            input.CopyTo(body);
            body.Position = 0;
            AMF3Packet request = BISvsManagerBase.GetRemotingSvs().DeserializePacket(new BinaryReader(body), 1.0);
            AMF3Message reqMsg = request.GetMessages()[0];
            RemotingMessage rm = (RemotingMessage)reqMsg.GetDataValue();
            object[] call = (object[])rm.body;
            string svs = (string)call[0];
            string method = (string)call[1];
            object[] args = call.Length > 7 && call[7] is object[] ? (object[])call[7] : new object[0];
            object answer;
            try
            {
                answer = new AcknowledgeMessage { body = Typed(services.Invoke(svs.Substring(svs.LastIndexOf('.') + 1), method, args)), correlationId = rm.messageId };
            }
            catch (ServiceException e)
            {
                answer = new ErrorMessage { faultCode = e.Code, faultString = e.Message, correlationId = rm.messageId };
            }
            AMF3Packet packet = new AMF3Packet();
            AMF3Message msg = new AMF3Message();
            msg.SetResponseURI("");
            msg.SetTargetURI(reqMsg.GetResponseURI() + (answer is ErrorMessage ? "/onStatus" : "/onResult"));
            msg.SetData(answer);
            packet.AddMessage(msg, true);
            MemoryStream mem = new MemoryStream();
            BISvsManagerBase.GetRemotingSvs().SerializePacket(packet, new BinaryWriter(mem), 1.0);
            return mem.ToArray();
        }

        /// <summary>
        /// A typed list goes out the way the server sends generic results: wrapped with its element
        /// type, so the client reads it back as a list of that type.
        /// </summary>
        private static object Typed(object result)
        {
            Type t = result == null ? null : result.GetType();
            if (t == null || !t.IsGenericType || t.GetGenericTypeDefinition() != typeof(List<>))
                return result;
            string element = t.GetGenericArguments()[0].FullName.Replace("oracle.bi.ui.cs.", "oracle.bi.nanserver.").Replace("__", "$");
            return new GenericResult
            {
                ResultType = new GenericTypeInfo { RawType = "flex.messaging.io.ArrayCollection", ElementTypeName = element },
                Result = result
            };
        }

        public static void Main(string[] args)
        {
            Server s = new Server(args.Length > 1 ? args[1] : DefaultDataFile).Start(args.Length > 0 ? int.Parse(args[0]) : 0);
            Console.WriteLine(s.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>A refusal: sent back as an ErrorMessage, which the client raises as BISvsException.</summary>
    public class ServiceException : Exception
    {
        public string Code { get; private set; }

        public ServiceException(string code, string message) : base(message)
        {
            Code = code;
        }
    }
}
