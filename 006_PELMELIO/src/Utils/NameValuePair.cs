/*
 * Pairs a name string with a value string. The parameterless constructor leaves both null.
 */
using System;

namespace PELMELIO.Utils
{
    public class NameValuePair
    {
        public NameValuePair () { }
        public NameValuePair(string pname, string pval)
        {
            name = pname;
            value = pval;
        }
       internal String name { get; set; }
       internal String value { get; set; }
    }
}
