/*
 * Declares an HTTP request handler that takes a URL, headers and a decompression setting, sends a
 * byte payload returning the status code, and exposes the response stream.
 */
using System;
using System.Net;
using System.IO;

namespace oracle.bi.ui.cs.fwk.service
{
    public interface IBIHttpRequestHandler
    {
        // send the data to the server
        HttpStatusCode SendData(byte[] pktData);

        void SetURL(String url);

        void AddHeader(String key, String value);

        Stream GetResponseStream();

        void SetAutomaticDecompression(DecompressionMethods flag);

    }
}
