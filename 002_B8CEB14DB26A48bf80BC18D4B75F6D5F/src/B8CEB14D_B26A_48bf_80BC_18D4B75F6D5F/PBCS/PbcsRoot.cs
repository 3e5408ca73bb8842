/*
 * Plain data classes that Newtonsoft.Json fills by matching property names to the JSON keys of the
 * cloud service's REST replies, with no logic of their own. PbcsRoot is one listing page holding
 * items, a total count, a hasMore flag and rel/href links. PbcsDownloadResponse carries a single
 * object together with its content. Util deserializes ErrorResponse from an error body in order to
 * show its localizedMessage.
 */
using System.Collections.Generic;
namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.PBCS
{
    public class Item
    {
        public string modified { get; set; }
        public string modifiedBy { get; set; }
        public string parentId { get; set; }
        public string displayPath { get; set; }
        public string created { get; set; }
        public string description { get; set; }
        public List<string> access { get; set; }
        public string objectType { get; set; }
        public string name { get; set; }
        public string id { get; set; }
        public string path { get; set; }
        public string displayName { get; set; }
        public string mimeType { get; set; }
    }

    public class Link
    {
        public string rel { get; set; }
        public string href { get; set; }
        public string action { get; set; }
    }

    public class PbcsRoot
    {
        public int totalResultsCount { get; set; }
        public bool hasMore { get; set; }
        /// <summary>
        /// Missing keys leave these lists null, so readers must check before iterating.
        /// </summary>
        public List<Item> items { get; set; }
        public List<Link> links { get; set; }
    }

    public class Document
    {
        public string name { get; set; }
        public string content { get; set; }
        public string description { get; set; }
        public string parentId { get; set; }
        public string id { get; set; }
    }

    public class PbcsDownloadResponse
    {
        public string mimeType { get; set; }
        public string content { get; set; }
        public string modified { get; set; }
        public string parentId { get; set; }
        public string modifiedBy { get; set; }
        public string displayPath { get; set; }
        public string created { get; set; }
        public string description { get; set; }
        /// <summary>
        /// Declared as a list of object, unlike Item.access, so access entries of any JSON type
        /// bind without a conversion error.
        /// </summary>
        public List<object> access { get; set; }
        public string objectType { get; set; }
        public string name { get; set; }
        public string id { get; set; }
        public string path { get; set; }
        public string displayName { get; set; }
        public List<Link> links { get; set; }
    }

    /// <summary>
    /// Read by Util.DisplayException, which shows a message box only when localizedMessage is
    /// non-null.
    /// </summary>
    public class ErrorResponse
    {
        public string detail { get; set; }
        public string localizedMessage { get; set; }
        public string message { get; set; }
        public int status { get; set; }
    }
}
