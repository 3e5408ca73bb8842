/*
 * Publishes a catalogue of registered tests as an XML string and runs one of them when given a
 * comma-separated request. getTests lists one category holding one test case. execTest reads the
 * test name from the second field and sends the web-launch case to TestProcessWebLinkXml. That
 * method builds a web-link document and hands it to the shared extension's ProcessWebLinkXML.
 * Every result comes back as the string form of a bool, "True" or "False".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Journals
{
    static class CUnitTest
    {
        //List the test structure here
        internal static string getTests()
        {
            return "<registeredTests name = \"Journals\"  url=\"http://testhost.example:19000/hfmadf/officeprovider\" provider =\"HFM\" srv=\"TESTSRV\" app=\"TESTAPP\" usr =\"\" pwd = \"\"><AppCat  target = \"Excel\"><TestCat name = \"Journals_Category1\" tooltip =\"Journals Category 1\"><TestCase name =\"WebLaunch_OpenJournal\" tooltip =\"Open Journal through WebLaunch\" loopback = \"1\"/></TestCat></AppCat></registeredTests>";
        }

        //execute there corresponding tests name
        internal static string execTest(string strDataIn)
        {
            string[] testCat = strDataIn.Split(',');
            // Input without a comma, such as "Journals", has one field and yields "False".
            if (testCat.Length < 2)
                return false.ToString();

            // For "Journals_Category1,WebLaunch_OpenJournal" the second field matches, so the
            // web-link test runs.
            if (testCat[1] == "WebLaunch_OpenJournal")
                return TestProcessWebLinkXml();
            // Any other name in the second field is reported as "True" without running anything.
            return true.ToString();
        }
        internal static string TestProcessWebLinkXml()
        {
            // The connection context nests kvpair elements under root/conn, the shape that
            // JournalsProvider.InitConnContext reads for the server, URL and app.
            string webLink = "<webLink><connectionContext>"+
                             "<root><conn>"+
                             "<kvpair key = \"url\" value=\"http://testhost.example:19000/hfmadf/officeprovider\"/>" +
                             "<kvpair key=\"provider\" value=\"Hyperion Financial Management\"/>"+
                             "<kvpair key=\"server\" value=\"TESTSRV\"/>"+
                             "<kvpair key=\"app\" value=\"TESTAPP\"/>"+
                             "</conn></root>"+
                             "</connectionContext>"+
                             "<Journal id=\"3\" label=\"Test\" action=\"OpenJournal\"><backgroundPOV><dim name=\"Scenario\" member=\"Actual\"/><dim name=\"Year\" member=\"2007\"/><dim name=\"Period\" member=\"January\"/></backgroundPOV></Journal></webLink>";

            if (CExtension.m_oExtension.ProcessWebLinkXML(webLink))
                return true.ToString();
            return false.ToString();
        }
    }
}
