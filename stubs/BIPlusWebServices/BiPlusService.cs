// Stand-in for the repository web-service proxy PritaLor.BIPlus_WebServices (generated from a WSDL
// that is not here): the classes and calls 002's repository connector uses. Each call is posted as
// JSON ({"method":..,"args":[..]}) to Url, which points at the stand-in server (stubs/CloudServer).
using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PritaLor.BIPlus_WebServices
{
    public class Uuid
    {
        public string identity;
    }

    public class LoginInfo
    {
        public string cssToken;
        public string userName;
        public string userPassword;
    }

    public class LightRepositoryObject
    {
        public string name;
        public Uuid identifier;
        public string mimeType;
        public bool hidden;
    }

    public class BiPlusService
    {
        public string Url { get; set; }
        public CookieContainer CookieContainer { get; set; }

        private T Call<T>(string method, params object[] args)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Method = "POST";
            request.ContentType = "application/json";
            request.CookieContainer = CookieContainer;
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { method, args }));
            using (var s = request.GetRequestStream())
                s.Write(body, 0, body.Length);
            // A server error surfaces as a WebException here, unlike a WSDL-generated proxy, which
            // raises a SoapException for a fault.
            using (var response = request.GetResponse())
            using (var reader = new System.IO.StreamReader(response.GetResponseStream()))
                return JObject.Parse(reader.ReadToEnd())["result"].ToObject<T>();
        }

        public string login(LoginInfo info) { return Call<string>("login", info); }
        public void logout() { Call<object>("logout"); }
        public LightRepositoryObject getRootFolder() { return Call<LightRepositoryObject>("getRootFolder"); }
        public LightRepositoryObject[] getFolderMembersById(Uuid folder, bool recursive) { return Call<LightRepositoryObject[]>("getFolderMembersById", folder, recursive); }
        public LightRepositoryObject getRepositoryObjectById(Uuid id) { return Call<LightRepositoryObject>("getRepositoryObjectById", id); }
        public byte[] getContent(Uuid id) { return Call<byte[]>("getContent", id); }
        public Uuid createDocument(string name, string description, string mimeType, byte[] content, Uuid folder) { return Call<Uuid>("createDocument", name, description, mimeType, content, folder); }
        public Uuid createFolder(string name, string description, Uuid parent) { return Call<Uuid>("createFolder", name, description, parent); }
        public bool deleteDocument(Uuid id) { return Call<bool>("deleteDocument", id); }
        public bool renameDocument(Uuid id, string name) { return Call<bool>("renameDocument", id, name); }
    }
}
