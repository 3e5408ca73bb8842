/*
 * Sends an XML request through the journals provider connection and returns the reply text, or an
 * empty string when the call throws.
 */
using System;
using Journals;

namespace HFMJournalGUI
{
    class HFMJournalReqRes
    {
        internal static string sendHttpRequest(System.Text.StringBuilder RequestXml)
        {
            string _response = string.Empty;
            try
            {
                Journals.CExtension._providerJournals.GetSVConn2("",true).SendXMLRequestEx(true, false, RequestXml.ToString(), out _response);
                return _response;
            }         
            catch(Exception ex)
            {
                // An empty result therefore covers failures as well.
                return string.Empty;
            }
        }
    }
}
