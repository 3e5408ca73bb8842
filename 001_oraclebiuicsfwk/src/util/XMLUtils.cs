/*
 * Two static XML helpers: one takes a string and returns an XmlDocument, the other does the
 * reverse.
 */
using System;
using System.Xml;

namespace oracle.bi.ui.cs.fwk.util
{
    public class XMLUtils
    {
        public static XmlDocument ToDocFromXMLString(String xmlStr)
        {
            return null;
        }

        public static String ToXMLStringFromDoc(XmlDocument doc)
        {
            return null;
        }
    }
}
