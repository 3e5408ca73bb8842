/*
 * Holds an export reply's resourceUri and extracts the trailing work request id from it.
 */
using System;

namespace PELMELIO.BIPlusObjects
{
    internal class OACExportResponse
    {
        public string resourceUri { get; set; }

        public string getWorkRequestId()
        {
            // For "a/b/x9" this returns "x9". With no slash, -1 + 1 gives 0, so the whole string
            // is returned.
            return resourceUri.Substring(resourceUri.LastIndexOf('/') + 1); 
        }
    }
}
