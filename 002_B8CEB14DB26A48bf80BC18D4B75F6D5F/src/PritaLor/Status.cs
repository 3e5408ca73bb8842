/*
 * Holds a response message, name and code; isError treats only code 1 as an error, so 0, 2 or
 * negative codes are not errors.
 */
using System.Web;

namespace PritaLor
{
    public class Status
    {
        public string responseMsg { get; set; }
        public string name { get; set; }
        public int responseCode { get; set; }
        public bool isError()
        {
            if (responseCode == 1)
                return true;
            else
                return false;
        }
    }
}
