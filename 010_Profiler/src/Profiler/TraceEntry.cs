using System;
using System.Collections.Generic;

namespace Profiler
{
    /// <summary>
    /// Serializable covers every field, internal ones included, so any type stored in a field must
    /// be serializable too.
    /// </summary>
    [Serializable]
    public class TraceEntry
    {
        // Raw metadata file which includes the 'metadata', request headers, and response headers
        internal string metadataFilePathName;

        // Holds the metadata (identification only), request headers, and response headers            
        internal MetadataAndHeaders metadataAndHeaders;

        // Holds the response body; used if the response is UTF-8 
        internal string responseBody;

        // Holds the response filename if the response body is binary or not UTF-8
        internal string responseBodyFileName;

        // Holds the request body; used if the request is UTF-8
        internal string requestBody;

        // Holds the request filename if the request body is binary or not UTF-8
        internal string requestBodyFileName;

        /// <summary>
        /// Only the text bodies are public; headers and file names stay internal to this assembly.
        /// </summary>
        public string ResponseBody
        {
            get { return responseBody; }
            set { responseBody = value; }
        }

        public string RequestBody
        {
            get { return requestBody; }
            set { requestBody = value; }
        }

        /// <summary>
        /// Arguments are stored as given with no null checks, and nothing enforces that only one of
        /// a body and its file name is set.
        /// </summary>
        public TraceEntry(MetadataAndHeaders _metadataAndHeaders, string _responseBody, string _responseBodyFileName, string _requestBody, string _requestBodyFileName)
        {
            this.metadataAndHeaders = _metadataAndHeaders;
            this.responseBodyFileName = _responseBodyFileName;
            this.responseBody = _responseBody;
            this.requestBodyFileName = _requestBodyFileName;
            this.requestBody = _requestBody;
        }

        public TraceEntry(MetadataAndHeaders _metadataAndHeaders, string _responseBody, string _responseBodyFileName, string _requestBody, string _requestBodyFileName, List<CookieEntry> requestCookies, List<CookieEntry> responseCookies)
        {
            this.metadataAndHeaders = _metadataAndHeaders;
            this.responseBodyFileName = _responseBodyFileName;
            this.responseBody = _responseBody;
            this.requestBodyFileName = _requestBodyFileName;
            this.requestBody = _requestBody;
            this.metadataAndHeaders.requestCookies = requestCookies;
            this.metadataAndHeaders.responseSetCookies = responseCookies;
        }

        public TraceEntry(string _metaAndHeadersFileName, string _responseBodyFileName, string _requestBodyFileName)
        {
            this.metadataFilePathName = _metaAndHeadersFileName;
            this.responseBodyFileName = _responseBodyFileName;
            this.requestBodyFileName = _requestBodyFileName;
        }

        /// <summary>
        /// All fields stay null until assigned, so readers must allow for null headers and bodies.
        /// </summary>
        public TraceEntry()
        {
        }
    }

    /// <summary>
    /// Unlike TraceEntry, this class is not marked serializable, and its cookie lists are null
    /// until assigned.
    /// </summary>
    class TraceEntryTag
    {
        internal string requestHeaders;
        internal string responseHeaders;
        internal string requestBody;
        internal string responseBody;
        internal bool requestFile;
        internal bool responseFile;
        internal string requestFileName;
        internal string responseFileName;
        internal List<CookieEntry> requestCookies;
        internal List<CookieEntry> responseCookies;
    }
}
