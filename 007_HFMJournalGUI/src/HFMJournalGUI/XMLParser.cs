/*
 * Builds the XML request strings sent to a journal service and parses the XML responses back into
 * journal, POV member, column, filter and template objects. Each request builder has the same
 * shape: an XmlWriter over a caller-supplied StringBuilder, with no declaration and no
 * indentation, and a single root element named req_ followed by the operation. Shared writer
 * helpers add sheet preferences, filter criteria and background POV members under that root. The
 * response parsers load the string into an XmlDocument with whitespace and comments ignored. They
 * then split pipe-separated lists from sibling elements whose positions line up, so index i in
 * every list describes the same item. Values that contain a pipe or a caret are escaped with the
 * ^p and ^c tokens and flagged with enc="1", and the decode helpers only reverse the escaping when
 * that flag is present.
 */
namespace HFMJournalGUI
{
    using Journals;
    using Journals.Utils;
    using Microsoft.Office.Interop.Excel;
    using Oracle.SmartView.Interop.SVRC;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Every member shown is static, so the class is used as a set of functions and holds no
    /// per-instance state between a request being built and its response being parsed.
    /// </summary>
    internal class XMLParser
    {
        /// <summary>
        /// Token that stands in for a literal pipe inside a pipe-separated list value. Once
        /// escaped, a pipe in a value cannot be mistaken for the separator when the list is split.
        /// </summary>
        internal const string TOKEN_ENCODED_PIPE = "^p";
        internal const string TOKEN_PIPE = "|";
        /// <summary>
        /// Token for a literal caret. The caret is the escape character itself, so it must be
        /// escaped too; otherwise a real "^p" in a value would decode as a pipe.
        /// </summary>
        internal const string TOKEN_ENCODED_CARAT = "^c";
        internal const string TOKEN_CARAT = "^";

        /// <summary>
        /// Returns the text with the five XML special characters replaced by entities, so it can be
        /// placed inside a quoted attribute value. When bRemoveConnContext is true, the input must
        /// first parse as XML, because LoadXml throws XmlException on malformed text. The value of
        /// the first non-empty conn_context kvpair under /root/conn is then blanked before the
        /// escaping is applied.
        /// </summary>
        internal static string EncodeXML(string xml, bool bRemoveConnContext = true)
        {
            // Null passes straight through, so callers that build attribute strings from optional
            // properties get nothing appended.
            if (xml == null)
            {
                return xml;
            }
            // Callers that pass false, such as GetCustomXMLForJournalInfostorage, can pass plain
            // text that is not XML, because this parsing branch is skipped.
            if (bRemoveConnContext)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                if (doc.DocumentElement != null)
                {
                    // A document without /root/conn yields null instead of escaped text. Callers
                    // that expect a string must handle this case.
                    XmlNode connections = doc.SelectSingleNode("/root/conn");
                    if (connections == null)
                    {
                        return null;
                    }
                    foreach (XmlNode pair in connections.SelectNodes("kvpair"))
                    {
                        XmlAttribute key = pair.Attributes["key"];
                        XmlAttribute value = pair.Attributes["value"];
                        // Only the first kvpair whose key is exactly conn_context and whose value
                        // is non-empty is cleared, because the loop breaks after it. An
                        // already-empty value leaves the document untouched.
                        if (key != null && value != null && key.Value.Equals("conn_context") && value.Value != "")
                        {
                            value.Value = "";
                            // The document is re-serialised only when a value was cleared. When
                            // nothing matches, the original text is escaped unchanged, keeping its
                            // exact formatting.
                            xml = doc.OuterXml;
                            break;
                        }
                    }
                }
            }
            // "&" must be replaced first. If it ran later, the "&" in the "&lt;" and similar
            // entities produced below would be escaped a second time.
            xml = xml.Replace("&", "&amp;");
            // Both quote kinds are escaped along with the angle brackets, so the result is valid
            // inside single-quoted attributes (as in the Journal string built below) and
            // double-quoted ones alike.
            xml = xml.Replace("<", "&lt;");
            xml = xml.Replace(">", "&gt;");
            xml = xml.Replace("'", "&apos;");
            return xml.Replace("\"", "&quot;");
        }

        /// <summary>
        /// Turns the five entities back into characters with plain string replacement, not an XML
        /// parser, so any other entity or numeric character reference is left as it is. A null
        /// argument throws NullReferenceException at the first Replace.
        /// </summary>
        internal static string DecodeXML(string xml)
        {
            // "&amp;" is decoded first, so "&amp;lt;" becomes "&lt;" and not "<". This is the
            // reverse of the two-pass effect EncodeXML would otherwise have. DecodeXML is not a
            // strict inverse for input that contains both.
            xml = xml.Replace("&amp;", "&");
            xml = xml.Replace("&lt;", "<");
            xml = xml.Replace("&gt;", ">");
            xml = xml.Replace("&quot;", "\"");
            xml = xml.Replace("&apos;", "'");
            return xml;
        }

        /// <summary>
        /// Decodes the caller's variable in place through ref, which lets DecodeStrArr rewrite
        /// array elements directly without copying them back.
        /// </summary>
        internal static void DecodeString(ref string inpStr)
        {
            // Pipes are restored before carets. For example, "^c^p" (an original "^|") becomes
            // "^c|" and then "^|". Decoding carets first would turn "^cp" (an original "^p") into
            // "^p" and then wrongly into "|".
            inpStr = inpStr.Replace(TOKEN_ENCODED_PIPE, "|");
            inpStr = inpStr.Replace(TOKEN_ENCODED_CARAT, "^");
        }

        /// <summary>
        /// Decodes every element of the array in place, but only when the node carries enc="1".
        /// Lists sent without that flag are returned exactly as split, even if they happen to
        /// contain ^p or ^c text.
        /// </summary>
        internal static void DecodeStrArr(XmlNode currentNode, string[] strList)
        {
            if (currentNode.Attributes["enc"] != null && currentNode.Attributes["enc"].Value == "1")
            {
                for (int strCount = 0; strCount < strList.Length; strCount++)
                {
                    DecodeString(ref strList[strCount]);
                }
            }
        }

        /// <summary>
        /// Escapes one value for use inside a pipe-separated list. It is the exact inverse of
        /// DecodeString, so "a|b^c" becomes "a^pb^cc" and decodes back to "a|b^c".
        /// </summary>
        internal static string EncodeString(string inpStr)
        {
            // Carets must be escaped before pipes. If the order were reversed, the caret in each
            // newly inserted "^p" would be escaped again, and "|" would end up as "^cp".
            inpStr = inpStr.Replace("^", TOKEN_ENCODED_CARAT);
            inpStr = inpStr.Replace("|", TOKEN_ENCODED_PIPE);
            return inpStr;
        }

        /// <summary>
        /// If any entry contains a pipe or caret, this writes enc="1" on the element currently open
        /// in the writer and escapes every entry of the list in place, so the caller's list is
        /// changed. It must be called right after WriteStartElement and before any text, because
        /// XmlWriter only accepts attributes before content. A null entry throws
        /// NullReferenceException in the Any check.
        /// </summary>
        internal static void EncodeStrList(XmlWriter writer, List<string> strList)
        {

            // The flag and the escaping apply to the whole list or not at all. For example,
            // ["A|B","C"] becomes ["A^pB","C"], and the receiver decodes both entries because the
            // single enc flag covers the element.
            if (strList.Any(p => p.Contains("|") || p.Contains("^")))
            {
                writer.WriteAttributeString("enc", "1");
                for (int strCount = 0; strCount < strList.Count; strCount++)
                {
                    strList[strCount] = EncodeString(strList[strCount]);
                }
            }
        }

        /// <summary>
        /// Array form of EncodeStrList, with the same rules: enc="1" is written on the open
        /// element, every element is rewritten in place, and the call must come before any text is
        /// written.
        /// </summary>
        internal static void EncodeStrArr(XmlWriter writer, string[] strArr)
        {
            if (strArr.Any(p => p.Contains("|") || p.Contains("^")))
            {
                writer.WriteAttributeString("enc", "1");
                for (int strCount = 0; strCount < strArr.Length; strCount++)
                {
                    strArr[strCount] = EncodeString(strArr[strCount]);
                }
            }
        }

        /// <summary>
        /// Serialises journal properties into a single Journal element by string concatenation,
        /// with single-quoted attributes, an actions child holding six 1/0 flags, and gridXML
        /// appended verbatim as the rest of the content. ReadJournalInfoFromCustomXML parses this
        /// exact shape back, so attribute names here and there must stay in step.
        /// </summary>
        internal static string GetCustomXMLForJournalInfostorage(ref JournalProperties JournalItemProperties, string gridXML)
        {
            // Only label and description pass through EncodeXML (with the conn_context step turned
            // off). The other values are inserted as they are, so they must not contain a single
            // quote, < or & for the result to remain well-formed XML. The three *_val attributes
            // store the display texts looked up from the type, balance type and status codes.
            String strJournalInfo =
                "<Journal id='" + JournalItemProperties.Id.ToString() +
                "' label='" + EncodeXML(JournalItemProperties.Label, false) +
                "' readonly='" + (JournalItemProperties.ReadOnly ? "1" : "0") +
                "' description= '" + EncodeXML(JournalItemProperties.Description, false) +
                "' type= '" + JournalItemProperties.Type +
                "' balance_type= '" + JournalItemProperties.BalanceType +
                "' status= '" + JournalItemProperties.Status +
                "' type_val= '" + ConnectionUtils.JournalTypesMap[JournalItemProperties.Type] +
                "' balance_type_val= '" + ConnectionUtils.BalanceTypesMap[JournalItemProperties.BalanceType] +
                "' status_val= '" + ConnectionUtils.StatusMap[JournalItemProperties.Status] +
                "' group= '" + JournalItemProperties.Group +
                "' security='" + JournalItemProperties.SecurityClass +
                "'><actions post='" + (JournalItemProperties.Actions.Post ? "1" : "0") +
                "' unpost='" + (JournalItemProperties.Actions.UnPost ? "1" : "0") +
                "' submit='" + (JournalItemProperties.Actions.Submit ? "1" : "0") +
                "' unsubmit='" + (JournalItemProperties.Actions.UnSubmit ? "1" : "0") +
                "' approve='" + (JournalItemProperties.Actions.Approve ? "1" : "0") +
                "' reject='" + (JournalItemProperties.Actions.Reject ? "1" : "0") +
                "'/>" +
                gridXML +
                "</Journal>";

            return strJournalInfo;
        }

        /// <summary>
        /// Rebuilds a JournalProperties object and a Grid from the XML written by
        /// GetCustomXMLForJournalInfostorage. Attribute entities written by EncodeXML are unescaped
        /// by the XML parser, so label and description come back as their original text.
        /// </summary>
        internal static JournalProperties ReadJournalInfoFromCustomXML(string xml, ref Grid journalGrid)
        {
            // An empty string yields null and leaves journalGrid untouched. A null string throws
            // NullReferenceException here instead.
            if (xml.Length <= 0)
            {
                return null;
            }
            JournalProperties JournalItemProperties = new JournalProperties();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            // Every attribute read below must exist. GetNamedItem returns null for a missing one,
            // and the following InnerText access then throws NullReferenceException.
            XmlNode journalPropertyNode = doc.SelectSingleNode("Journal");
            JournalItemProperties.Label = journalPropertyNode.Attributes.GetNamedItem("label").InnerText;
            JournalItemProperties.Id = Convert.ToInt32(journalPropertyNode.Attributes.GetNamedItem("id").InnerText);
            // Flags are stored as integer text and any non-zero value reads as true. Text that is
            // not an integer makes Convert.ToInt32 throw FormatException.
            JournalItemProperties.ReadOnly = Convert.ToInt32(journalPropertyNode.Attributes.GetNamedItem("readonly").InnerText) != 0;
            XmlNode actionsProperty = journalPropertyNode.SelectSingleNode("actions");
            JournalItemProperties.Actions = new AllowedJournalActions();
            JournalItemProperties.Actions.Post = Convert.ToInt32(actionsProperty.Attributes.GetNamedItem("post").InnerText) != 0;
            JournalItemProperties.Actions.UnPost = Convert.ToInt32(actionsProperty.Attributes.GetNamedItem("unpost").InnerText) != 0;
            JournalItemProperties.Actions.Submit = Convert.ToInt32(actionsProperty.Attributes.GetNamedItem("submit").InnerText) != 0;
            JournalItemProperties.Actions.UnSubmit = Convert.ToInt32(actionsProperty.Attributes.GetNamedItem("unsubmit").InnerText) != 0;
            JournalItemProperties.Actions.Approve = Convert.ToInt32(actionsProperty.Attributes.GetNamedItem("approve").InnerText) != 0;
            JournalItemProperties.Actions.Reject = Convert.ToInt32(actionsProperty.Attributes.GetNamedItem("reject").InnerText) != 0;
            JournalItemProperties.Description = journalPropertyNode.Attributes.GetNamedItem("description").InnerText;
            JournalItemProperties.Type = journalPropertyNode.Attributes.GetNamedItem("type").InnerText;
            JournalItemProperties.BalanceType = journalPropertyNode.Attributes.GetNamedItem("balance_type").InnerText;
            JournalItemProperties.Status = journalPropertyNode.Attributes.GetNamedItem("status").InnerText;
            JournalItemProperties.Group = journalPropertyNode.Attributes.GetNamedItem("group").InnerText;
            JournalItemProperties.SecurityClass = journalPropertyNode.Attributes.GetNamedItem("security").InnerText;
            // The stored display texts go into StoredProperties instead of being looked up again,
            // so they reflect the maps as they were when the XML was written.
            JournalItemProperties.StoredProperties.TypeDispVal = journalPropertyNode.Attributes.GetNamedItem("type_val").InnerText;
            JournalItemProperties.StoredProperties.BalanceTypeDispVal = journalPropertyNode.Attributes.GetNamedItem("balance_type_val").InnerText;
            JournalItemProperties.StoredProperties.StatusDispVal = journalPropertyNode.Attributes.GetNamedItem("status_val").InnerText;

            // The grid element is required. It is written as part of gridXML, and a missing
            // element makes OuterXml throw NullReferenceException.
            XmlNode gridNode = journalPropertyNode.SelectSingleNode("grid");

            journalGrid = new Grid();
            // The caller's grid reference is replaced with a new Grid initialised from the grid
            // markup, so any Grid it held before is no longer referenced through that variable.
            journalGrid.InitGrid(gridNode.OuterXml);

            return JournalItemProperties;
        }

        #region XML Request creation Area

        /// <summary>
        /// Writes &lt;req_GetDefaultPOV&gt; with getAtts set to 0 and alsTbl set to none. The
        /// caller reads the finished XML from strRequest after the method returns.
        /// </summary>
        internal static void CreateGetDefaultPOVRequest(StringBuilder strRequest)
        {
            // The declaration is omitted and indentation turned off so the StringBuilder receives
            // a compact fragment. The same settings are repeated in every request builder below.
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };

            // Disposing the writer at the end of the using block flushes its buffered output into
            // strRequest. Output is appended to whatever the builder already holds, so callers
            // that want a single document need an empty builder.
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_GetDefaultPOV");

                WriteSessionID(writer);

                // Fixed request options: the literal values 0 and none are sent on every call and
                // are not taken from any setting.
                writer.WriteStartElement("getAtts");
                writer.WriteString("0");
                writer.WriteEndElement();

                writer.WriteStartElement("alsTbl");
                writer.WriteString("none");
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Produces &lt;req_GetAvailableServices&gt;&lt;CubeView
        /// /&gt;&lt;/req_GetAvailableServices&gt;. The empty CubeView child is the only content.
        /// </summary>
        internal static void CreateGetAvailableServicesRequest(StringBuilder strRequest)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_GetAvailableServices");
                writer.WriteStartElement("CubeView");
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Same body as CreateGetDefaultPOVRequest, with the fixed getAtts and alsTbl values, under
        /// a different root element name.
        /// </summary>
        internal static void CreateGetPOVMemberListRequest(StringBuilder strRequest)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_GetPOVMemberList");

                WriteSessionID(writer);

                writer.WriteStartElement("getAtts");
                writer.WriteString("0");
                writer.WriteEndElement();

                writer.WriteStartElement("alsTbl");
                writer.WriteString("none");
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Writes only the req_listJournalInfo root element, with no parameters.
        /// </summary>
        internal static void CreateJournalColumnsRequest(StringBuilder strRequest)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_listJournalInfo");
                WriteSessionID(writer);
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Builds a journal list request from the full POV list. Child order is preferences, then
        /// filter, then backgroundPOV.
        /// </summary>
        internal static void CreateListJournalsRequest(StringBuilder strRequest, List<POV> arPOV, Filters FilterInformation = null, bool IsResetFilter = false)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_listJournals");

                WriteSessionID(writer);
                WriteStaticPreferences(writer);

                // A filter element is always written. With FilterInformation null, all of its
                // children are empty, and reset carries IsResetFilter.
                WriteFilterInformation(writer, FilterInformation, IsResetFilter);

                // Only the scenario, year, period and value entries of arPOV are sent. See the
                // List<POV> overload of WriteBackgroundPOVs.
                WriteBackgroundPOVs(writer, arPOV);

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Generates the input xml to get the journal reports information.
        /// </summary>
        /// <param name="strRequest">Receives the request xml.</param>
        /// <param name="path">Template path.</param>
        internal static void CreateListJournalReportsRequest(StringBuilder strRequest, string path)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_ListJournalReports");

                // The template path is written as the text of a path child, and nothing else is
                // sent with this request.
                writer.WriteStartElement("path");
                writer.WriteValue(path);
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// For doing specific filter in journal list view
        /// </summary>
        internal static void CreateListJournalsRequest(StringBuilder strRequest, string ScenarioVal, string YearVal, string PeriodVal, string ValueVal, Filters FilterInformation = null, List<ColumnVisibilityInfo> MultiValueColumnsInfo = null, bool IsResetFilter = false)
        {
            // Same as the list-request overload above, except that the background POV comes from
            // four explicit member values and a columns element is added only when
            // MultiValueColumnsInfo has at least one entry.
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_listJournals");

                WriteSessionID(writer);
                WriteStaticPreferences(writer);

                WriteFilterInformation(writer, FilterInformation, IsResetFilter);

                
                WriteBackgroundPOVs(writer, ScenarioVal, YearVal, PeriodVal, ValueVal);
                
                // Null and empty column lists are treated alike, and no columns element is written
                // for either.
                if((MultiValueColumnsInfo != null) && (MultiValueColumnsInfo.Count != 0))
                {
                    WriteMultiValueColumnsInfo(writer, MultiValueColumnsInfo);
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Builds an action request for one or more journals. Ids and names are each sent as one
        /// pipe-joined string, and the four POV members are sent as backgroundPOV.
        /// </summary>
        internal static void CreatePerformJournalActionRequest(StringBuilder strRequest, string ActionToPerform, List<string> JournalIds, List<string> JournalNames, string ScenarioVal, string YearVal, string PeriodVal, string ValueVal)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };

            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_performJournalAction");

                WriteSessionID(writer);

                writer.WriteStartElement("action");
                writer.WriteString(ActionToPerform);
                writer.WriteEndElement();

                // Ids are joined without any escaping, so they are expected to contain no pipes.
                // An empty id list makes WriteListOfStrings throw ArgumentOutOfRangeException.
                writer.WriteStartElement("journalId");
                WriteListOfStrings(writer, JournalIds);
                writer.WriteEndElement();

                writer.WriteStartElement("journalName");
                // Encoding must happen before joining. It writes the enc attribute while no text
                // has been written yet, and it escapes pipes inside names so they are not read as
                // separators. For example, ["A|B","C"] is sent as enc="1" with the text "A^pB|C".
                // The caller's JournalNames list is left in escaped form.
                EncodeStrList(writer, JournalNames);
                WriteListOfStrings(writer, JournalNames);
                writer.WriteEndElement();

                WriteBackgroundPOVs(writer, ScenarioVal, YearVal, PeriodVal, ValueVal);

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Same request as the overload above, but the background POV is taken from a dimension
        /// list. It is left out entirely when DimList is null.
        /// </summary>
        internal static void CreatePerformJournalActionRequest(StringBuilder strRequest, string ActionToPerform, List<string> JournalIds, List<string> JournalNames, List<Dim> DimList)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_performJournalAction");

                WriteSessionID(writer);

                writer.WriteStartElement("action");
                writer.WriteString(ActionToPerform);
                writer.WriteEndElement();

                writer.WriteStartElement("journalId");
                WriteListOfStrings(writer, JournalIds);
                writer.WriteEndElement();

                writer.WriteStartElement("journalName");
                EncodeStrList(writer, JournalNames);
                WriteListOfStrings(writer, JournalNames);
                writer.WriteEndElement();

                if (DimList != null)
                {
                    WriteBackgroundPOVs(writer, DimList);
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }


        /// <summary>
        /// Writes only the req_enumJournalProperties root element. ParseEnumJournalProperties reads
        /// a response made of one child element per property.
        /// </summary>
        internal static void CreateEnumJournalProperties(StringBuilder strRequest)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_enumJournalProperties");
                WriteSessionID(writer);
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Writes only the root element and the current sheet's preferences, with no journal data.
        /// </summary>
        internal static void GetCreateJournalRequestForGrid(StringBuilder strRequest)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_CreateJournalFromGrid");

                WriteSessionID(writer);

                WriteStaticPreferences(writer);

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Builds a create-journal request that contains preferences, an optional background POV,
        /// and a template element with the template type and the pipe-joined template labels.
        /// </summary>
        internal static void GetCreateJournalRequest(StringBuilder strRequest, List<Dim> DimList, string strTemplateType, string[] templateLabels)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_CreateJournal");

                WriteSessionID(writer);

                WriteStaticPreferences(writer);

                if (DimList != null)
                {
                    WriteBackgroundPOVs(writer, DimList);
                }
                writer.WriteStartElement("template");
                writer.WriteStartElement("templateType");
                writer.WriteString(strTemplateType);
                writer.WriteEndElement();

                writer.WriteStartElement("templateLabels");
                // With null or no labels, the templateLabels element is written empty and without
                // an enc attribute.
                if (templateLabels != null && templateLabels.Count() > 0)
                {
                    // The labels are escaped in place before joining, and enc="1" is written on
                    // templateLabels when needed, so the caller's array is left escaped.
                    EncodeStrArr(writer, templateLabels);

                    // Joins the labels with pipes. For example, ["X","Y|Z"] becomes "X|Y^pZ" after
                    // escaping.
                    string strTemplateLabels = templateLabels[0];
                    for (int strCount = 1; strCount < templateLabels.Count(); strCount++)
                    {
                        strTemplateLabels = strTemplateLabels + "|" + templateLabels[strCount];
                    }

                    writer.WriteString(strTemplateLabels);
                }
                // Three end tags close templateLabels, template and the root element, in that
                // order.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Writes the journal id after preferences and the optional background POV. The id is sent
        /// as text exactly as given.
        /// </summary>
        internal static void CreateOpenJournal(StringBuilder strRequest, List<Dim> DimList, string strJournalId)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };

            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_OpenJournal");

                WriteSessionID(writer);

                WriteStaticPreferences(writer);

                if (DimList != null)
                {
                    WriteBackgroundPOVs(writer, DimList);
                }

                // The element name here is journalID, while other requests use journalId or
                // journal_id. The names must match what the receiver expects for each request.
                writer.WriteStartElement("journalID");
                writer.WriteString(strJournalId);
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Builds a journal-to-grid request from grid markup plus the journal name, preferences,
        /// optional POV, row id, journal id and row selection, in that order.
        /// </summary>
        internal static void CreateJournalToGrid(StringBuilder strRequest, string strGridXML,string strJournalName, List<Dim> DimList,string strRowId, string strJournalId, string strRowSelection)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_JournalToGrid");

                WriteSessionID(writer);

                // WriteRaw inserts the grid markup without escaping or checking, so strGridXML
                // must already be a well-formed fragment, or the whole request becomes malformed.
                writer.WriteRaw(strGridXML);

                writer.WriteStartElement("journal_name");
                writer.WriteString(strJournalName);
                writer.WriteEndElement();

                WriteStaticPreferences(writer);

                if (DimList != null)
                {
                    WriteBackgroundPOVs(writer, DimList);
                }

                writer.WriteStartElement("row_id");
                writer.WriteString(strRowId);
                writer.WriteEndElement();

                writer.WriteStartElement("journal_id");
                writer.WriteString(strJournalId);
                writer.WriteEndElement();

                writer.WriteStartElement("row_selection");
                writer.WriteString(strRowSelection);
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Writes the POV as dim elements that carry the member name as text, unlike backgroundPOV,
        /// which uses a member attribute. Row options are added only when a filter list is given.
        /// </summary>
        internal static void CreateEntityDetailsRequest(StringBuilder strRequest, Oracle.SmartView.Interop.SVRC.POVDimension[] arPOV, List<EntityDetails.Filter> arRowsFilters = null)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_EntityDetails");

                WriteSessionID(writer);

                // Every POVDimension in arPOV is written in array order. A null array throws
                // NullReferenceException in the foreach.
                writer.WriteStartElement("pov");
                foreach (Oracle.SmartView.Interop.SVRC.POVDimension dimPOV in arPOV)
                {
                    writer.WriteStartElement("dim");
                    writer.WriteAttributeString("name", dimPOV.dimName);
                    writer.WriteString(dimPOV.memberName);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                if (arRowsFilters != null)
                {
                    writer.WriteStartElement("rowOptions");
                    foreach (EntityDetails.Filter rowOption in arRowsFilters)
                    {
                        writer.WriteStartElement("item");
                        writer.WriteAttributeString("id", rowOption.Id);
                        // bool.ToString gives "True" or "False", so lowercasing yields "true" or
                        // "false" in the enabled attribute.
                        writer.WriteAttributeString("enabled", rowOption.IsSelected.ToString().ToLower());
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Builds either a save or a refresh request. Only the root element name changes with
        /// bRefresh, and the body is identical: preferences, properties, optional POV and journal
        /// id.
        /// </summary>
        internal static void CreateSaveJournal(StringBuilder strRequest, string strGrid, List<Dim> DimList, JournalProperties objJrnlProps, bool bRefresh)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                if (bRefresh)
                {
                    writer.WriteStartElement("req_RefreshJournal");
                }
                else
                {
                    writer.WriteStartElement("req_SaveJournal");
                }
                WriteSessionID(writer);

                WriteStaticPreferences(writer);

                #region JournalProperties

                // Properties are sent as child elements with plain text, so the XmlWriter escapes
                // any markup characters and EncodeXML is not needed here.
                writer.WriteStartElement("properties");

                writer.WriteStartElement("label");
                writer.WriteString(objJrnlProps.Label);
                writer.WriteEndElement();

                writer.WriteStartElement("description");
                writer.WriteString(objJrnlProps.Description);
                writer.WriteEndElement();

                writer.WriteStartElement("type");
                writer.WriteString(objJrnlProps.Type.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("balance_type");
                writer.WriteString(objJrnlProps.BalanceType.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("group");
                writer.WriteString(objJrnlProps.Group);
                writer.WriteEndElement();

                writer.WriteStartElement("security");
                writer.WriteString(objJrnlProps.SecurityClass);
                writer.WriteEndElement();

                // The read-only flag is sent as 1 or 0, matching the encoding used in the stored
                // Journal XML.
                writer.WriteStartElement("readonly");
                writer.WriteString(objJrnlProps.ReadOnly ? "1" : "0");
                writer.WriteEndElement();

                writer.WriteEndElement();
                #endregion

                if (DimList != null)
                {
                    WriteBackgroundPOVs(writer, DimList);
                }

                writer.WriteStartElement("journalId");
                writer.WriteString(objJrnlProps.Id.ToString());
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Builds a filter-save request. It is the only caller that passes isColsInfoRequired as
        /// true, so the visible column order is included when it is set.
        /// </summary>
        internal static void CreateSaveJournalsRequest(StringBuilder strRequest, Filters FilterData)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_saveJournalFilter");

                // reset is fixed at 0 here.
                WriteFilterInformation(writer, FilterData, false, true);

                writer.WriteEndElement();

                WriteSessionID(writer);
            }
        }


        #endregion

        #region XML Response Parsing Area

        /// <summary>
        /// Parses parallel dims, mbrs, mbrDesc and gen lists from under the response root and
        /// appends one Row per position to arRows without clearing it. Null or whitespace input
        /// adds nothing.
        /// </summary>
        internal static void ParseGetDefaultPOVResponse(string responseXmlString, string responseName, List<Row> arRows)
        {
            if (!string.IsNullOrWhiteSpace(responseXmlString))
            {
                char[] charSeparators = new char[]{ '|' };

                XmlReaderSettings settings = new XmlReaderSettings
                {
                    IgnoreWhitespace = true,
                    IgnoreComments = true
                };

                XmlDocument xDoc = new XmlDocument();
                using (XmlReader readerResponse = XmlReader.Create(new StringReader(responseXmlString), settings))
                {
                    xDoc.Load(readerResponse);
                }

                if (xDoc != null)
                {
                    // Element paths are built from the caller's response element name, so
                    // responseName must match the root element of the response.
                    string parentTagName = "/" + responseName + "/";
                    XmlNode dims = xDoc.SelectSingleNode(parentTagName + "dims");
                    XmlNode mbrs = xDoc.SelectSingleNode(parentTagName + "mbrs");
                    XmlNode mbrDescs = xDoc.SelectSingleNode(parentTagName + "mbrDesc");
                    XmlNode gens = xDoc.SelectSingleNode(parentTagName + "gen");
                    string[] Dim = null;
                    string[] Mbr = null;
                    string[] MbrDesc = null;
                    string[] Gen = null;
                    // Only dims and mbrs are checked for presence. If both exist, mbrDesc and gen
                    // must exist too, or the InnerText access throws NullReferenceException.
                    if (dims != null && mbrs != null)
                    {
                        Dim = dims.InnerText.Trim().Split(charSeparators);
                        Mbr = mbrs.InnerText.Trim().Split(charSeparators);
                        MbrDesc = mbrDescs.InnerText.Trim().Split(charSeparators);
                        Gen = gens.InnerText.Trim().Split(charSeparators);

                        // When the lists differ in length, the method adds nothing and reports no
                        // error. For example, dims "A|B" with mbrs "X" leaves arRows unchanged.
                        if ((Dim.Length == Mbr.Length) &&
                             (Dim.Length == MbrDesc.Length) &&
                             (Dim.Length == Gen.Length))
                        {
                            for (int index = 0; index < Dim.Length; index++)
                            {
                                // The generation must be integer text, or int.Parse throws
                                // FormatException partway through, leaving earlier rows already
                                // added.
                                Row journalRow = new Row(Dim[index], Mbr[index], MbrDesc[index], int.Parse(Gen[index]));
                                arRows.Add(journalRow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills ColumnsNameMap from the availableColsInfo lists and FilterInfo from the filter
        /// element. Missing or mismatched parts are reported by throwing, not by a return value.
        /// </summary>
        internal static void ParseJournalColumns(string responseXmlString, string responseName, Dictionary<string, ColumnInfo> ColumnsNameMap, Filters FilterInfo)
        {
            char[] charSeparators = new char[] { '|' };

            XmlReaderSettings settings = new XmlReaderSettings
            {
                IgnoreWhitespace = true,
                IgnoreComments = true
            };

            XmlDocument xDoc = new XmlDocument();
            using (XmlReader readerResponse = XmlReader.Create(new StringReader(responseXmlString), settings))
            {
                xDoc.Load(readerResponse);
            }

            if (xDoc != null)
            {
                XmlNode journalsNode = xDoc.SelectSingleNode("/" + responseName);
                if(journalsNode != null)
                {
                    XmlNode availableColsInfo = journalsNode.SelectSingleNode("./availableColsInfo");
                    XmlNode filterNode = journalsNode.SelectSingleNode("./filter");
                    if (availableColsInfo != null)
                    {
                        XmlNode idNode = availableColsInfo.SelectSingleNode("./id");
                        XmlNode dispTextNode = availableColsInfo.SelectSingleNode("./dispText");
                        XmlNode isDynamicNode = availableColsInfo.SelectSingleNode("./isDynamic");
                        XmlNode typeNodeAvaiableCols = availableColsInfo.SelectSingleNode("./type");
                        string[] ids = null,
                              isDynamic = null,
                              typeValues = null;
                        // dispText is required to be present even though its content is not read.
                        if (idNode != null && dispTextNode != null && isDynamicNode != null && typeNodeAvaiableCols != null)
                        {
                            // These lists are split without Trim, unlike the other parsers, so
                            // surrounding whitespace stays inside the first and last ids.
                            ids = idNode.InnerText.Split(charSeparators);
                            isDynamic = isDynamicNode.InnerText.Split(charSeparators);
                            typeValues = typeNodeAvaiableCols.InnerText.Split(charSeparators);
                        }
                        else
                        {
                            throw new NotImplementedException();
                        }
                        // id, isDynamic and type must have equal counts. Otherwise
                        // NotImplementedException is thrown before the map is touched.
                        if ((ids.Length == isDynamic.Length) && (isDynamic.Length == typeValues.Length))
                        {
                            if (ColumnsNameMap == null)
                            {
                                ColumnsNameMap = new Dictionary<string, ColumnInfo>();
                            }

                            // The map is emptied before filling, so it holds only the columns from
                            // this response.
                            if (ColumnsNameMap.Count != 0)
                            {
                                ColumnsNameMap.Clear();
                            }

                            for (int columnCount = 0; columnCount < ids.Length; columnCount++)
                            {
                                // Each id maps to a ColumnInfo built from the type looked up by
                                // its integer code, and to a dynamic flag that is true for any
                                // value other than "0". For example, ids "a|b", isDynamic "0|1"
                                // and type "2|3" give a as not dynamic with type 2 and b as
                                // dynamic with type 3. A repeated id throws ArgumentException from
                                // Dictionary.Add.
                                ColumnsNameMap.Add(ids[columnCount], new ColumnInfo(GLOBAL_MAPS.ColumnTypesMap[int.Parse(typeValues[columnCount])], !(isDynamic[columnCount] == "0")));
                            }
                        }
                        else
                        {
                            throw new NotImplementedException();
                        }

                    }
                    else
                    {
                        throw new NullReferenceException();
                    }

                    // The filter element is required. ExtractFilterInfo dereferences the node and
                    // throws NullReferenceException when it is missing.
                    ExtractFilterInfo(filterNode, FilterInfo);
                    return;
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
            throw new NotImplementedException();
        }


        /// <summary>
        /// Fills JournalList from the Journals element and its filter from the filter element. It
        /// returns false only when the Journals element is missing or empty; filter data is still
        /// read in that case.
        /// </summary>
        internal static bool ParseListJournalResponse(string responseXmlString, string responseName, CJournalList JournalList)
        {
            bool result = true;
            // Clearing first ensures that a failed or empty response leaves no journals from an
            // earlier call.
            JournalList.Clear();
            XmlDocument xDoc = new XmlDocument();
            XmlReaderSettings settings = new XmlReaderSettings
            {
                IgnoreWhitespace = true,
                IgnoreComments = true
            };

            using (XmlReader readerResponse = XmlReader.Create(new StringReader(responseXmlString), settings))
            {
                xDoc.Load(readerResponse);
            }

            string parentTagName = "/" + responseName + "/";
            if (xDoc != null)
            {
                XmlNode journalsNode = xDoc.SelectSingleNode(parentTagName + "Journals");

                // A missing or empty list shows an information message through Errorlog and is
                // reported as false. It is not treated as an exception.
                if (journalsNode == null ||
                    String.IsNullOrEmpty(journalsNode.InnerText))
                {
                    Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_NO_JOURNAL, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    result = false;
                }
                else
                {
                    ExtractJournalList(journalsNode, JournalList);
                }

                // The filter element is optional here, unlike in ParseJournalColumns, and
                // FilterData is only replaced when the element is present.
                XmlNode filterNode = xDoc.SelectSingleNode(parentTagName + "filter");
                if (filterNode != null)
                {
                    ExtractFilterInfo(filterNode, JournalList.FilterData);
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the POV dimension slots of Dimensions from the child elements of the response
        /// root. An optional leading preferences child carries the POV member indent.
        /// </summary>
        internal static void ParsePOVMemeberResponse(string responseXmlString, string responseName, DimensionList Dimensions)
        {
            XmlReaderSettings settings = new XmlReaderSettings
            {
                IgnoreWhitespace = true,
                IgnoreComments = true
            };
            XmlDocument xDoc = new XmlDocument();
            // Null or whitespace input throws NotImplementedException, while a response whose root
            // name does not match is silently ignored.
            if (!string.IsNullOrWhiteSpace(responseXmlString))
            {
                using (XmlReader readerResponse = XmlReader.Create(new StringReader(responseXmlString), settings))
                {
                    xDoc.Load(readerResponse);
                }

                XmlNode responseNode = xDoc.SelectSingleNode("/" + responseName);

                if (responseNode != null)
                {
                    if (responseNode.HasChildNodes)
                    {
                        XmlNodeList memberList = responseNode.ChildNodes;
                        int numChildren = memberList.Count;
                        int startIndex = 0;
                        // The indent is read positionally from the first attribute of the first
                        // child of preferences, so attribute order in the response matters.
                        if (memberList[0].Name == "preferences" && memberList[0].HasChildNodes)
                        {
                            Dimensions.PovMemberIndent = int.Parse(memberList[0].ChildNodes[0].Attributes[0].Value);
                            startIndex = 1;
                        }
                        // Member-list children are shifted down by the preferences offset. For
                        // example, children [preferences, dimA, dimB] fill slot 0 from dimA and
                        // slot 1 from dimB. POVDimensionList must have a slot for every
                        // member-list child, or indexing throws IndexOutOfRangeException.
                        for (int nodeIndex = startIndex; nodeIndex < numChildren; nodeIndex++)
                        {
                            ParsePOVMemberList(memberList[nodeIndex], ref Dimensions.POVDimensionList[nodeIndex - startIndex]);
                        }
                    }
                    else
                    {
                        throw new NotImplementedException();
                    }
                }
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Appends one EnumMember per position from the parallel gen, mbrs, atts and mbrDesc lists,
        /// without clearing EnumMemberList.
        /// </summary>
        internal static void ParseEnumMembersResponse(string responseXmlString, string responseName, List<EnumMember> EnumMemberList)
        {
            char[] charSeparators = new char[] { '|' };

            XmlReaderSettings settings = new XmlReaderSettings
            {
                IgnoreWhitespace = true,
                IgnoreComments = true
            };

            XmlDocument xDoc = new XmlDocument();
            using (XmlReader readerResponse = XmlReader.Create(new StringReader(responseXmlString), settings))
            {
                xDoc.Load(readerResponse);
            }

            if (xDoc != null)
            {
                string parentTagName = "/" + responseName + "/";
                XmlNode itemIds = xDoc.SelectSingleNode(parentTagName + "gen");
                XmlNode mbrIds = xDoc.SelectSingleNode(parentTagName + "mbrs");
                XmlNode attributeIds = xDoc.SelectSingleNode(parentTagName + "atts");
                XmlNode mbrDesc = xDoc.SelectSingleNode(parentTagName + "mbrDesc");
                string[] ItemId = null;
                string[] MbrIds = null;
                string[] AtributeIds = null;
                string[] MbrDescs = null;
                // Only mbrs is checked for presence. When it exists, gen, atts and mbrDesc must
                // exist too, or NullReferenceException is thrown.
                if (mbrIds != null)
                {
                    ItemId = itemIds.InnerText.Trim().Split(charSeparators);
                    MbrIds = mbrIds.InnerText.Trim().Split(charSeparators);
                    AtributeIds = attributeIds.InnerText.Trim().Split(charSeparators);
                    MbrDescs = mbrDesc.InnerText.Trim().Split(charSeparators);

                    // Unequal list lengths add nothing and raise no error.
                    if ((ItemId.Length == MbrIds.Length) &&
                        (MbrIds.Length == AtributeIds.Length) &&
                        (AtributeIds.Length == MbrDescs.Length))
                    {
                        for (int index = 0; index < MbrIds.Length; index++)
                        {
                            // The gen and atts entries must be integer text, or int.Parse throws
                            // FormatException after some members have already been added.
                            EnumMember objEnumMember = new EnumMember(int.Parse(ItemId[index]), MbrIds[index], int.Parse(AtributeIds[index]), MbrDescs[index]);
                            EnumMemberList.Add(objEnumMember);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses the enum journal properties response.
        /// </summary>
        internal static void ParseEnumJournalProperties(string responseXmlString, string responseName, List<Property> arProperty)
        {
            // Each child of the response root describes one property. Its ids and displayNames
            // lists are split and then decoded when flagged, and an optional enable list is
            // applied. The property is appended to arProperty.
            char[] charSepSpecs = new char[] { '|' };

            XmlReaderSettings settings = new XmlReaderSettings
            {
                IgnoreWhitespace = true,
                IgnoreComments = true
            };

            XmlDocument xDoc = new XmlDocument();
            using (XmlReader readerResponse = XmlReader.Create(new StringReader(responseXmlString), settings))
            {
                xDoc.Load(readerResponse);
            }

            XmlNode arPropertyNode = xDoc.SelectSingleNode("/" + responseName);
            if (arPropertyNode != null)
            {
                if (arPropertyNode.HasChildNodes)
                {
                    // Children are processed in document order, and a throw partway through leaves
                    // the properties parsed so far in arProperty.
                    for (int childIndex = 0; childIndex < arPropertyNode.ChildNodes.Count; childIndex++)
                    {
                        Property journalProperty = new Property();
                        // Every child must carry a name attribute and an ids element, or
                        // NullReferenceException is thrown.
                        journalProperty.Name = arPropertyNode.ChildNodes[childIndex].Attributes["name"].Value;

                        // Read all the ids
                        XmlNode idsNode = arPropertyNode.ChildNodes[childIndex].SelectSingleNode("./ids");
                        string strIds = idsNode.InnerText;
                        // A property with empty ids is skipped entirely and is not added, even
                        // with no attributes.
                        if (!string.IsNullOrEmpty(strIds))
                        {
                            string[] strPropIds = strIds.Split(charSepSpecs);
                            // Splitting happens before decoding. An escaped pipe "^p" therefore
                            // survives the split and is only then turned back into "|"; decoding
                            // first would break that value into two.
                            DecodeStrArr(idsNode, strPropIds);
                            //Read all the displayNames
                            idsNode = arPropertyNode.ChildNodes[childIndex].SelectSingleNode("./displayNames");
                            string[] strPropDsplyNames = idsNode.InnerText.Split(charSepSpecs);
                            DecodeStrArr(idsNode, strPropDsplyNames);
                            string strIsPropEnabled = arPropertyNode.ChildNodes[childIndex].SelectSingleNode("./enable") != null ? arPropertyNode.ChildNodes[childIndex].SelectSingleNode("./enable").InnerText : string.Empty;
                            // A missing or empty enable element yields null, which the loop below
                            // treats as all attributes enabled.
                            string[] strPropEnables = !string.IsNullOrEmpty(strIsPropEnabled) ? strIsPropEnabled.Split(charSepSpecs) : null;
                            if (strPropIds.Length == strPropDsplyNames.Length)
                            {
                                // displayNames must match ids in count, and enable must match too
                                // when present. Otherwise NotImplementedException is thrown before
                                // the property is added.
                                if (strPropEnables == null || (strPropDsplyNames.Length == strPropEnables.Length))
                                {
                                    for (int strPropIndex = 0; strPropIndex < strPropIds.Length; strPropIndex++)
                                    {
                                        // Any enable value other than "0" counts as enabled. For
                                        // example, enable "1|0" for ids "a|b" enables a and
                                        // disables b.
                                        PropertyAttributes attributes = new PropertyAttributes(strPropIds[strPropIndex], strPropDsplyNames[strPropIndex], strPropEnables == null || !strPropEnables[strPropIndex].Equals("0"));
                                        journalProperty.AttributesList.Add(attributes);
                                    }
                                    arProperty.Add(journalProperty);
                                }
                                else
                                {
                                    throw new NotImplementedException();
                                }
                            }
                            else
                            {
                                throw new NotImplementedException();
                            }
                        }
                    }
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Writes one preferences element into whatever element the caller has open, built from the
        /// Smart View options of the active Excel sheet plus several fixed values. Every request
        /// builder that includes preferences calls it between its other children.
        /// </summary>
        public static void WriteStaticPreferences(XmlWriter writer)
        {
            // The sheet name is only set when the host application is Excel. Otherwise it keeps
            // its initial value, and every HypGetOption call below receives that value.
            Worksheet activeSheet;
            string worksheetName = "";
            // get the active worksheet name to read the options of that sheet
            if (CExtension.m_oSVOffice.GetOfficeApplication() is Microsoft.Office.Interop.Excel.Application)
            {

                var application = (Microsoft.Office.Interop.Excel.Application)CExtension.m_oSVOffice.GetOfficeApplication();
                activeSheet = (Worksheet)application.ActiveSheet;
                worksheetName = activeSheet.Name;
            }

            object optionValue;

            writer.WriteStartElement("preferences");

            writer.WriteStartElement("row_suppression");
            // Flag options are unboxed with a bool cast, so an option returned as another type
            // throws InvalidCastException.
            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_SUPPRESSROWS_ZEROS, out optionValue, worksheetName);
            writer.WriteAttributeString("zero", (bool)optionValue ? "1" : "0");

            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_SUPPRESSROWS_INVALID, out optionValue, worksheetName);
            writer.WriteAttributeString("invalid", (bool)optionValue ? "1" : "0");

            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_SUPPRESSROWS_MISSING, out optionValue, worksheetName);
            writer.WriteAttributeString("missing", (bool)optionValue ? "1" : "0");

            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_SUPPRESSROWS_UNDERSCORE, out optionValue, worksheetName);
            writer.WriteAttributeString("underscore", (bool)optionValue ? "1" : "0");

            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_SUPPRESSROWS_NOACCESS, out optionValue, worksheetName);
            writer.WriteAttributeString("noaccess", (bool)optionValue ? "1" : "0");
            writer.WriteEndElement();

            // Display Text option
            writer.WriteStartElement("celltext");
            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_CELL_STATUS, out optionValue, worksheetName);
            // Non-flag options are sent with ToString, so their text form depends on the type
            // HypGetOption returns.
            writer.WriteAttributeString("val", optionValue.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("zoomin");
            // I ~ Children
            writer.WriteAttributeString("ancestor", "top");
            writer.WriteAttributeString("mode", "children");
            writer.WriteEndElement();

            // Page Options//Navigate With Data
            writer.WriteStartElement("navigate");
            // The flag is inverted because the option records navigation without data while the
            // attribute records navigation with data: a true option gives withData="0".
            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_NAVIGATE_WITHOUTDATA, out optionValue, worksheetName);
            writer.WriteAttributeString("withData", (bool)optionValue ? "0" : "1");
            writer.WriteEndElement();//End_Navigate
            //Page Options //Include Selections
            writer.WriteStartElement("includeSelection");
            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_INCLUDE_SELECTION, out optionValue, worksheetName);
            writer.WriteAttributeString("val", (bool)optionValue ? "1" : "0");
            writer.WriteEndElement();//End_Include_Selections

            //SmarView Options//Repeat Member Labels
            writer.WriteStartElement("repeatMemberLabels");
            // Also inverted: when repeated-member suppression is on, repeatMemberLabels is sent as
            // "0".
            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_SUPPRESSROWS_REPEATEDMEMBERS, out optionValue, worksheetName);
            writer.WriteAttributeString("val", (bool)optionValue ? "0" : "1 ");
            writer.WriteEndElement();//End_Repeat_Member_Labels
            //Advanced Options//Within Selected Group
            writer.WriteStartElement("withinSelectedGroup");
            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_WITHIN_SELECTEDGROUP, out optionValue, worksheetName);
            writer.WriteAttributeString("val", (bool)optionValue ? "1" : "0");
            writer.WriteEndElement();

            //Adavance Options//Advanced Options//RemoveUnSelectedGroup
            writer.WriteStartElement("removeUnSelectedGroup");
            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_REMOVE_UNSELECTEDGROUP, out optionValue, worksheetName);
            writer.WriteAttributeString("val", (bool)optionValue ? "1" : "0");
            writer.WriteEndElement();//End_removeUnSelectedGroup

            // Not available in Excel
            writer.WriteStartElement("col_suppression");
            writer.WriteAttributeString("zero", "0");
            writer.WriteAttributeString("invalid", "0");
            writer.WriteAttributeString("missing", "0");
            writer.WriteAttributeString("underscore", "0");
            writer.WriteAttributeString("noaccess", "0");
            writer.WriteEndElement();
            // Not available in Excel
            writer.WriteStartElement("block_suppression");
            writer.WriteAttributeString("missing", "0");
            writer.WriteEndElement();

            writer.WriteStartElement("includeDescriptionInLabel");
            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_MEMBER_DISPLAY, out optionValue, worksheetName);
            writer.WriteAttributeString("val", optionValue.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("missingLabelText");
            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_MISSING_LABEL, out optionValue, worksheetName);
            writer.WriteAttributeString("val", optionValue.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("noAccessText");
            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_NOACCESS_LABEL, out optionValue, worksheetName);
            writer.WriteAttributeString("val", optionValue.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("essIndent");
            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_INDENTATION, out optionValue, worksheetName);
            writer.WriteAttributeString("val", optionValue.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("sliceLimitation");
            writer.WriteAttributeString("rows", "1048576");
            writer.WriteAttributeString("cols", "16384");
            writer.WriteEndElement();

            writer.WriteEndElement();//End_Preferences
        }

        internal static void WriteSessionID(XmlWriter writer)
        {
        }

        /// <summary>
        /// Writes the filter element with a reset flag and seven criteria children, each marked
        /// enc="0" because the values are written as plain text without pipe escaping. colsInfo is
        /// added only when requested and set.
        /// </summary>
        private static void WriteFilterInformation(XmlWriter writer, Filters FilterInformation, bool IsResetFilter = false, bool isColsInfoRequired = false)
        {
            writer.WriteStartElement("filter");
            // Entity
            writer.WriteAttributeString("reset", IsResetFilter ? "1" : "0");

            writer.WriteStartElement("entity");
            writer.WriteAttributeString("enc", "0");
            writer.WriteAttributeString("sort", "1");
            // WriteString(null) writes no text, so each criterion becomes an empty element when no
            // filter object is given.
            if (FilterInformation == null)
            {
                writer.WriteString(null);
            }
            else
            {
                writer.WriteString(FilterInformation.Entity);
            }
            writer.WriteEndElement();
            //Group
            writer.WriteStartElement("group");
            writer.WriteAttributeString("enc", "0");
            if (FilterInformation == null)
            {
                writer.WriteString(null);
            }
            else
            {
                writer.WriteString(FilterInformation.Group);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("label");
            writer.WriteAttributeString("enc", "0");
            if (FilterInformation == null)
            {
                writer.WriteString(null);
            }
            else
            {
                writer.WriteString(FilterInformation.Label);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("description");
            writer.WriteAttributeString("enc", "0");
            if (FilterInformation == null)
            {
                writer.WriteString(null);
            }
            else
            {
                writer.WriteString(FilterInformation.Description);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("journal_types");
            writer.WriteAttributeString("enc", "0");
            if (FilterInformation == null)
            {
                writer.WriteString(null);
            }
            else
            {
                writer.WriteString(FilterInformation.Journal_types);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("balance_types");
            writer.WriteAttributeString("enc", "0");
            if (FilterInformation == null)
            {
                writer.WriteString(null);
            }
            else
            {
                writer.WriteString(FilterInformation.Balance_types);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("Jrnlstatus");
            writer.WriteAttributeString("enc", "0");
            if (FilterInformation == null)
            { 
                writer.WriteString(null);
            }
            else
            {
                writer.WriteString(FilterInformation.Journal_status);
            }
            writer.WriteEndElement();

            // Both conditions are needed: the caller must ask for column info, and
            // OrderedVisibleCols must be non-empty.
            if (isColsInfoRequired)
            {
                if (FilterInformation != null && !string.IsNullOrEmpty(FilterInformation.OrderedVisibleCols))
                {
                    writer.WriteStartElement("colsInfo");
                    writer.WriteStartElement("orderedVisibleCols");
                    writer.WriteAttributeString("enc", "0");
                    writer.WriteString(FilterInformation.OrderedVisibleCols);
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes up to four background POV dims taken from arPOV. Only scenario, year, period and
        /// value entries are picked (compared case-insensitively), and each is written with its
        /// original name casing and its member.
        /// </summary>
        private static void WriteBackgroundPOVs(XmlWriter writer, List<POV> arPOV)
        {
            writer.WriteStartElement("backgroundPOV");
            // The loop stops at the end of the list or after four matches. For example, [Entity,
            // Scenario, Year, Account, Period, Value, View] writes four dims and never looks at
            // View. Duplicate matches count toward the four, and a null dimension name throws
            // NullReferenceException.
            for (int countPov = 0, countScen_Yr_Per_Val = 0; (countPov < arPOV.Count) && (countScen_Yr_Per_Val < 4); countPov++)
            {
                string strDimName = arPOV[countPov].dimension.ToLower();
                if (strDimName == "scenario" ||
                    strDimName == "year" ||
                    strDimName == "period" ||
                    strDimName == "value")
                {
                    writer.WriteStartElement("dim");
                    writer.WriteAttributeString("name", arPOV[countPov].dimension);
                    writer.WriteAttributeString("member", arPOV[countPov].member);
                    writer.WriteEndElement();
                    countScen_Yr_Per_Val++;
                }
            }
            writer.WriteEndElement();
        }
        /// <summary>
        /// Function to write the selected background POV members as input xml request.
        /// </summary>
        public static void WriteBackgroundPOVs(XmlWriter writer, string ScenarioVal, string YearVal, string PeriodVal, string ValueVal)
        {
            // Writes exactly four dims with fixed names, in the order Scenario, Year, Period,
            // Value.
            writer.WriteStartElement("backgroundPOV");

            writer.WriteStartElement("dim");
            writer.WriteAttributeString("name", "Scenario");
            writer.WriteAttributeString("member", ScenarioVal);
            writer.WriteEndElement();

            writer.WriteStartElement("dim");
            writer.WriteAttributeString("name", "Year");
            writer.WriteAttributeString("member", YearVal);
            writer.WriteEndElement();

            writer.WriteStartElement("dim");
            writer.WriteAttributeString("name", "Period");
            writer.WriteAttributeString("member", PeriodVal);
            writer.WriteEndElement();

            writer.WriteStartElement("dim");
            writer.WriteAttributeString("name", "Value");
            writer.WriteAttributeString("member", ValueVal);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes every entry of DimList in list order. An empty list gives an empty backgroundPOV,
        /// and callers skip this call when the list is null.
        /// </summary>
        private static void WriteBackgroundPOVs(XmlWriter writer, List<Dim> DimList)
        {
            writer.WriteStartElement("backgroundPOV");

            foreach (Dim dim in DimList)
            {
                writer.WriteStartElement("dim");
                writer.WriteAttributeString("name", dim.Name);
                writer.WriteAttributeString("member", dim.Member);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one column element per entry, with a 1/0 visibility attribute.
        /// </summary>
        private static void WriteMultiValueColumnsInfo(XmlWriter writer, List<ColumnVisibilityInfo> MultiValueColumnsInfo)
        {
            writer.WriteStartElement("columns");

            foreach (ColumnVisibilityInfo column in MultiValueColumnsInfo)
            {
                writer.WriteStartElement("column");
                writer.WriteAttributeString("name", column.Id);
                writer.WriteAttributeString("visibility", column.IsVisible ? "1" : "0");
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Joins the list into one pipe-separated text node. For example, ["1","2","3"] builds
        /// "1|2|3|" and then drops the last pipe. An empty list makes the Remove call throw
        /// ArgumentOutOfRangeException, so callers must pass at least one entry.
        /// </summary>
        private static void WriteListOfStrings(XmlWriter writer, List<string> strList)
        {
            char[] charSepSpecs = new char[] { '|' };
            StringBuilder allJournalIds = new StringBuilder();

            foreach (string id in strList)
            {
                // A null entry concatenates to just the separator, giving an empty slot in the
                // joined text.
                allJournalIds.Append(id + charSepSpecs[0]);
            }
            //Removing Last Element which is "|"
            allJournalIds.Remove(allJournalIds.Length - 1, 1);
            writer.WriteString(allJournalIds.ToString());
            allJournalIds = null;
        }

        /// <summary>
        /// Builds one JournalProperties per id position and appends it to JournalList. The id array
        /// sets the count, and every non-null column array must have at least that many entries.
        /// </summary>
        private static void BuildJournalsListData(CJournalList JournalList, string[] rowIds, string[] ids, string[] labels, string[] shortDescriptions, string[] statuses, string[] groups, string[] approvedBy, string[] datesApproved, string[] balanceTypes, string[] createdBy, string[] datesCreated, string[] descriptions, string[] postedBy, string[] datesPosted, string[] entities, string[] parents, string[] securityClasses, string[] types, string[] submittedBy, string[] submittedOn)
        {
            int numJournals = ids.Length;
            for (int journalIndex = 0; journalIndex < numJournals; journalIndex++)
            {
                JournalProperties journalProp = new JournalProperties();
                // An absent column or an empty id gives -1 for the numeric ids. Other absent
                // columns become empty strings, so a journal without a status column still gets a
                // Status of "".
                journalProp.RowId = ((rowIds != null) && (!string.IsNullOrEmpty(rowIds[journalIndex]))) ? int.Parse(rowIds[journalIndex]) : -1;
                journalProp.Id = ((ids != null) && (!string.IsNullOrEmpty(ids[journalIndex]))) ? int.Parse(ids[journalIndex]) : -1;
                journalProp.Label = (labels != null) ? labels[journalIndex] : string.Empty;
                journalProp.ShortDescription = (shortDescriptions != null) ? shortDescriptions[journalIndex] : string.Empty;
                journalProp.Status = (statuses != null) ? statuses[journalIndex] : string.Empty;
                journalProp.Group = (groups != null) ? groups[journalIndex] : string.Empty;
                journalProp.ApprovedBy = (approvedBy != null) ? approvedBy[journalIndex] : string.Empty;
                journalProp.DateApproved = (datesApproved != null) ? datesApproved[journalIndex] : string.Empty;
                journalProp.BalanceType = (balanceTypes != null) ? balanceTypes[journalIndex] : string.Empty;
                journalProp.CreatedBy = (createdBy != null) ? createdBy[journalIndex] : string.Empty;
                journalProp.DateCreated = (datesCreated != null) ? datesCreated[journalIndex] : string.Empty;
                journalProp.Description = (descriptions != null) ? descriptions[journalIndex] : string.Empty;
                journalProp.PostedBy = (postedBy != null) ? postedBy[journalIndex] : string.Empty;
                journalProp.DatePosted = (datesPosted != null) ? datesPosted[journalIndex] : string.Empty;
                journalProp.Entity = (entities != null) ? entities[journalIndex] : string.Empty;
                journalProp.Parent = (parents != null) ? parents[journalIndex] : string.Empty;
                journalProp.SecurityClass = (securityClasses != null) ? securityClasses[journalIndex] : string.Empty;
                journalProp.Type = (types != null) ? types[journalIndex] : string.Empty;
                // The submitted fields are only assigned when their column was present, so
                // otherwise they keep whatever JournalProperties sets by default.
                if (submittedBy != null) { journalProp.SubmittedBy = (submittedBy != null) ? submittedBy[journalIndex] : string.Empty; };
                if (submittedOn != null) { journalProp.SubmittedOn = (submittedOn != null) ? submittedOn[journalIndex] : string.Empty; };
                JournalList.PropertyList.Add(journalProp);
            }
        }

        /// <summary>
        /// Replaces the caller's slot with a new POVDimension built from the list node's id, name
        /// and selected_mbr attributes, then adds one member per child from its id, name, display
        /// and lvl attributes.
        /// </summary>
        private static void ParsePOVMemberList(XmlNode CurrentMemberListNode, ref POVDimension POVMemberList)
        {
            // The slot is assigned before the children are checked. A node without members
            // therefore leaves a dimension with an empty member list in the caller's array when
            // the exception below is thrown.
            POVMemberList = new POVDimension
            {
                Id = int.Parse(CurrentMemberListNode.Attributes["id"].Value),
                Name = CurrentMemberListNode.Attributes["name"].Value,
                SelectedMember = CurrentMemberListNode.Attributes["selected_mbr"].Value
            };
            if (CurrentMemberListNode.HasChildNodes)
            {
                foreach (XmlNode currentMemberNode in CurrentMemberListNode.ChildNodes)
                {
                    POVMemberInfo memberInformation = new POVMemberInfo();
                    // The id and lvl attributes must be integer text, or int.Parse throws
                    // FormatException.
                    memberInformation.Id = int.Parse(currentMemberNode.Attributes["id"].Value);
                    memberInformation.Name = currentMemberNode.Attributes["name"].Value;
                    memberInformation.DispalyName = currentMemberNode.Attributes["display"].Value;
                    memberInformation.Level = int.Parse(currentMemberNode.Attributes["lvl"].Value);
                    POVMemberList.MembersList.Add(memberInformation);
                }
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Reads the journal columns under the Journals node into parallel arrays and hands them to
        /// BuildJournalsListData. On any column with the wrong length, or an unknown column name,
        /// it logs an error and returns without adding any journals.
        /// </summary>
        private static void ExtractJournalList(XmlNode journalsNode, CJournalList JournalList)
        {
            JournalList.Clear();
            char[] charSeparators = new char[] { '|' };
            string[] rowIds, ids, labels, shortDescription, statuses, groups, approvedBy, datesApproved, balanceTypes, createdBy, datesCreated, description, postedBy, datesPosted, entities, parents, securityClasses, types, submittedBy, submittedOn;
            submittedOn = submittedBy = types = securityClasses = parents = entities = datesPosted = postedBy = description = datesCreated = createdBy =
            balanceTypes = datesApproved = approvedBy = groups = statuses = shortDescription = labels = rowIds = ids = null;
            //Find the journal count
            ids = journalsNode.SelectSingleNode("./id").InnerText.Trim().Split(charSeparators);
            // The id list defines the journal count that every other column must match. A missing
            // id element throws NullReferenceException.
            int journalCount = ids.Length;
            if (journalsNode.HasChildNodes)
            {
                foreach (XmlNode currentChildNode in journalsNode.ChildNodes)
                {
                    // Empty columns are skipped, so their arrays stay null and every journal
                    // receives the default value for that field.
                    if (!string.IsNullOrEmpty(currentChildNode.InnerText))
                    {
                        // The column name is recorded before the length check, so Columns can hold
                        // names even when the method bails out without building journals.
                        JournalList.Columns.Add(currentChildNode.Name);
                        string[] commStrArr = null;
                        ExtractAndDecodeStrArray(currentChildNode, charSeparators, ref commStrArr);
                        // For example, id "7|8" with label "J1" gives 1 entry against 2, which
                        // logs the invalid-data message and returns.
                        if (commStrArr.Length != journalCount)
                        {
                            Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_INVALID_DATA, true);
                            return;
                        }
                        switch (currentChildNode.Name)
                        {
                            // The id column was already split above and is only checked for length
                            // here, so its decoded copy is discarded.
                            case "id":
                                break;
                            case "rowID":
                                rowIds = commStrArr.Clone() as string[];
                                break;
                            case "label":
                                labels = commStrArr.Clone() as string[];
                                break;
                            case "short_description":
                                shortDescription = commStrArr.Clone() as string[];
                                break;
                            case "status":
                                statuses = commStrArr.Clone() as string[];
                                break;
                            case "group":
                                groups = commStrArr.Clone() as string[];
                                break;
                            case "approvedBy":
                                approvedBy = commStrArr.Clone() as string[];
                                break;
                            case "approvedOn":
                                datesApproved = commStrArr.Clone() as string[];
                                break;
                            case "balanceType":
                                balanceTypes = commStrArr.Clone() as string[];
                                break;
                            case "createdBy":
                                createdBy = commStrArr.Clone() as string[];
                                break;
                            case "createdOn":
                                datesCreated = commStrArr.Clone() as string[];
                                break;
                            case "desc":
                                description = commStrArr.Clone() as string[];
                                break;
                            case "postBy":
                                postedBy = commStrArr.Clone() as string[];
                                break;
                            case "postOn":
                                datesPosted = commStrArr.Clone() as string[];
                                break;
                            case "entity":
                                entities = commStrArr.Clone() as string[];
                                break;
                            case "parent":
                                parents = commStrArr.Clone() as string[];
                                break;
                            case "secClass":
                                securityClasses = commStrArr.Clone() as string[];
                                break;
                            case "type":
                                types = commStrArr.Clone() as string[];
                                break;
                            case "submittedBy":
                                submittedBy = commStrArr.Clone() as string[];
                                break;
                            case "submittedOn":
                                submittedOn = commStrArr.Clone() as string[];
                                break;
                            // Any column name not in this list aborts the whole parse, so a new
                            // column in the response needs a case here before journals load again.
                            default:
                                Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_INVALID_DATA, true); /* Not a known node */
                                return;
                        }
                    }
                }
                BuildJournalsListData(JournalList, rowIds, ids, labels, shortDescription, statuses, groups, approvedBy, datesApproved, balanceTypes, createdBy, datesCreated, description, postedBy, datesPosted, entities, parents, securityClasses, types, submittedBy, submittedOn);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Trims, splits on the separators and decodes the whole node in place. The decode is
        /// skipped unless the node has enc="1", and the caller's array reference is replaced.
        /// </summary>
        private static void ExtractAndDecodeStrArray(XmlNode currentNode, char[] charSeparators, ref string[] commStrArr)
        {
            commStrArr = currentNode.InnerText.Trim().Split(charSeparators);
            DecodeStrArr(currentNode, commStrArr);
        }

        /// <summary>
        /// Resets FilterData and then copies the text of each known non-empty child into it.
        /// Unknown children are ignored, and values are taken as they are, without pipe decoding.
        /// </summary>
        private static void ExtractFilterInfo(XmlNode filterNode, Filters FilterData)
        {
            // Because of this reset, a criterion that is empty or missing in the response ends up
            // cleared rather than keeping an earlier value.
            FilterData.Clear();
            char[] charSeparators = new char[] { '|' };
            // A filter element with no children throws NotImplementedException, and a null node
            // throws NullReferenceException.
            if (filterNode.HasChildNodes)
            {
                foreach (XmlNode currentChildNode in filterNode.ChildNodes)
                {
                    if (!string.IsNullOrEmpty(currentChildNode.InnerText))
                    {
                        switch (currentChildNode.Name)
                        {
                            case "entity":
                                FilterData.Entity = currentChildNode.InnerText;
                                break;
                            case "group":
                                FilterData.Group = currentChildNode.InnerText;
                                break;
                            case "label":
                                FilterData.Label = currentChildNode.InnerText;
                                break;
                            case "description":
                                FilterData.Description = currentChildNode.InnerText;
                                break;
                            case "journal_types":
                                FilterData.Journal_types = currentChildNode.InnerText;
                                break;
                            case "balance_types":
                                FilterData.Balance_types = currentChildNode.InnerText;
                                break;
                            case "Jrnlstatus":
                                FilterData.Journal_status = currentChildNode.InnerText;
                                break;
                            // Only the orderedVisibleCols child of colsInfo is read, and a
                            // colsInfo without it leaves OrderedVisibleCols as cleared.
                            case "colsInfo":
                                {
                                    XmlNode visibilityColsNode = currentChildNode.SelectSingleNode("./orderedVisibleCols");
                                    if (visibilityColsNode != null)
                                    {
                                        FilterData.OrderedVisibleCols = visibilityColsNode.InnerText;
                                    }
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                }
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Returns false for null or whitespace input and for any response whose text contains
        /// "&lt;exception" anywhere; otherwise true. The test is textual, so an element whose name
        /// merely starts with exception also counts.
        /// </summary>
        internal static bool ResponseOK(string responseXmlString)
        {
            bool responseStatus = true;
            if (string.IsNullOrWhiteSpace(responseXmlString))
            {
                return false;
            }
            else if (responseXmlString.Contains("<exception"))
            {
                // The response is parsed in this branch, so malformed XML containing the marker
                // throws XmlException instead of returning false.
                responseStatus = false;

                XmlDocument responseDoc = new XmlDocument();
                responseDoc.LoadXml(responseXmlString);
                responseDoc.SelectSingleNode("exception/desc");
            }

            return responseStatus;
        }

        /// <summary>
        /// Shows the text of the first message element found anywhere in the response in an
        /// information box. Responses without one are left alone.
        /// </summary>
        internal static void CheckMessage(string responseXmlString)
        {
            // The plain-text check needs the exact tag "<message>", so a message element with
            // attributes does not trigger the dialog. A null response throws
            // NullReferenceException.
            if (responseXmlString.Contains("<message>"))
            {

                XmlDocument responseDoc = new XmlDocument();
                responseDoc.LoadXml(responseXmlString);
                var rootElm = responseDoc.DocumentElement;
                XmlNode Message = rootElm.SelectSingleNode("//message");

                if (Message != null)
                {
                    MessageBox.Show(Message.InnerText, Journals.Properties.Resources.STR_ORACLEHYPERIONSMARTVIEW, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        #endregion

        #region Load Template Some common and some different from listJournals API changes
        /// <summary>
        /// Writes only the req_listJournalTemplateInfo root element, with no parameters.
        /// </summary>
        internal static void CreateListJournalTemplateInfoRequest(StringBuilder strRequest)
        {
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_listJournalTemplateInfo");
                WriteSessionID(writer);
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }


        /// <summary>
        /// Template counterpart of ParseJournalColumns. It fills ColumnsNameMap from
        /// availableColsInfo and FilterData from the filter element, and throws on a missing root
        /// or mismatched lists.
        /// </summary>
        internal static void ParseListJournalTemplateInfo(string responseXmlString, string responseName, Dictionary<string, ColumnInfo> ColumnsNameMap, TemplateFilters FilterData)
        {
            char[] charSeparators = new char[] { '|' };

            XmlReaderSettings settings = new XmlReaderSettings
            {
                IgnoreWhitespace = true,
                IgnoreComments = true
            };

            XmlDocument xDoc = new XmlDocument();
            using (XmlReader readerResponse = XmlReader.Create(new StringReader(responseXmlString), settings))
            {
                xDoc.Load(readerResponse);
            }

            if (xDoc != null)
            {
                XmlNode templatesNode = xDoc.SelectSingleNode("/" + responseName);
                if (templatesNode != null)
                {
                    XmlNode availableColsInfo = templatesNode.SelectSingleNode("./availableColsInfo");
                    // Unlike the journal version, a missing availableColsInfo is allowed and
                    // leaves ColumnsNameMap as it was.
                    if (availableColsInfo != null)
                    {
                        XmlNode idNode = availableColsInfo.SelectSingleNode("./id");
                        XmlNode dispTextNode = availableColsInfo.SelectSingleNode("./dispText");
                        XmlNode isDynamicNode = availableColsInfo.SelectSingleNode("./isDynamic");
                        XmlNode typeNodeAvaiableCols = availableColsInfo.SelectSingleNode("./type");
                        string[] ids = null,
                              isDynamic = null,
                              typeValues = null;
                        if (idNode != null && dispTextNode != null && isDynamicNode != null && typeNodeAvaiableCols != null)
                        {
                            ids = idNode.InnerText.Split(charSeparators);
                            isDynamic = isDynamicNode.InnerText.Split(charSeparators);
                            typeValues = typeNodeAvaiableCols.InnerText.Split(charSeparators);
                        }
                        else
                        {
                            throw new NotImplementedException();
                        }
                        if ((ids.Length == isDynamic.Length) && (isDynamic.Length == typeValues.Length))
                        {
                            if (ColumnsNameMap == null)
                            {
                                ColumnsNameMap = new Dictionary<string, ColumnInfo>();
                            }

                            if (ColumnsNameMap.Count != 0)
                            {
                                ColumnsNameMap.Clear();
                            }

                            for (int columnCount = 0; columnCount < ids.Length; columnCount++)
                            {
                                ColumnsNameMap.Add(ids[columnCount], new ColumnInfo(GLOBAL_MAPS.ColumnTypesMap[int.Parse(typeValues[columnCount])], !(isDynamic[columnCount] == "0")));
                            }
                        }
                        else
                        {
                            throw new NotImplementedException();
                        }

                    }
                    // The filter element is required. A missing one reaches the template
                    // ExtractFilterInfo as null and throws NullReferenceException.
                    ExtractFilterInfo(templatesNode.SelectSingleNode("./filter"), FilterData);
                    return;
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Copies the five template criteria from non-empty children into FilterData. FilterData is
        /// not reset first, so a criterion that is missing or empty in the response keeps its
        /// earlier value.
        /// </summary>
        private static void ExtractFilterInfo(XmlNode filterNode, TemplateFilters FilterData)
        {
            char[] charSeparators = new char[] { '|' };
            // A filter element without children throws NotImplementedException. Children that only
            // journal filters have, such as journal_types, fall through to default and are
            // ignored.
            if (filterNode.HasChildNodes)
            {
                foreach (XmlNode currentChildNode in filterNode.ChildNodes)
                {
                    if (!string.IsNullOrEmpty(currentChildNode.InnerText))
                    {
                        switch (currentChildNode.Name)
                        {
                            case "entity":
                                FilterData.Entity = currentChildNode.InnerText;
                                break;
                            case "group":
                                FilterData.Group = currentChildNode.InnerText;
                                break;
                            case "label":
                                FilterData.Label = currentChildNode.InnerText;
                                break;
                            case "description":
                                FilterData.Description = currentChildNode.InnerText;
                                break;
                            case "balance_types":
                                FilterData.Balance_types = currentChildNode.InnerText;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// For doing specific filter in journal template list view
        /// </summary>
        internal static void CreateListJournalTemplatesRequest(StringBuilder strRequest, TemplateFilters FilterInformation = null, bool IsResetFilter = false)
        {
            // Builds a template list request containing only the template filter, with no
            // preferences or POV.
            XmlWriterSettings writersettings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true
            };
            using (XmlWriter writer = XmlWriter.Create(strRequest, writersettings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("req_listJournalTemplates");

                WriteSessionID(writer);

                WriteFilterInformation(writer, FilterInformation, IsResetFilter);

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Template counterpart of the journal filter writer. It writes five criteria children,
        /// each enc="0" and empty when no filter object is given, and never writes colsInfo.
        /// </summary>
        private static void WriteFilterInformation(XmlWriter writer, TemplateFilters FilterInformation, bool IsResetFilter = false)
        {
            writer.WriteStartElement("filter");
            // Entity
            writer.WriteAttributeString("reset", IsResetFilter ? "1" : "0");
            writer.WriteStartElement("entity");
            writer.WriteAttributeString("enc", "0");
            writer.WriteAttributeString("sort", "1");
            if (FilterInformation == null)
            {
                writer.WriteString(null);
            }
            else
            {
                writer.WriteString(FilterInformation.Entity);
            }
            writer.WriteEndElement();
            //Group
            writer.WriteStartElement("group");
            writer.WriteAttributeString("enc", "0");
            if (FilterInformation == null)
            {
                writer.WriteString(null);
            }
            else
            {
                writer.WriteString(FilterInformation.Group);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("label");
            writer.WriteAttributeString("enc", "0");
            if (FilterInformation == null)
            {
                writer.WriteString(null);
            }
            else
            {
                writer.WriteString(FilterInformation.Label);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("description");
            writer.WriteAttributeString("enc", "0");
            if (FilterInformation == null)
            {
                writer.WriteString(null);
            }
            else
            {
                writer.WriteString(FilterInformation.Description);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("balance_types");
            writer.WriteAttributeString("enc", "0");
            if (FilterInformation == null)
            {
                writer.WriteString(null);
            }
            else
            {
                writer.WriteString(FilterInformation.Balance_types);
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Clears the template list and fills it from the templates element. It returns false when
        /// that element is missing or has no children, without showing any message, and reads the
        /// optional filter either way.
        /// </summary>
        internal static bool ParseListJournalTempatesResponse(string responseXmlString, string responseName, CTemplateList JournalTemplateList)
        {
            bool result = true;
            JournalTemplateList.Clear();
            XmlDocument xDoc = new XmlDocument();
            XmlReaderSettings settings = new XmlReaderSettings
            {
                IgnoreWhitespace = true,
                IgnoreComments = true
            };

            using (XmlReader readerResponse = XmlReader.Create(new StringReader(responseXmlString), settings))
            {
                xDoc.Load(readerResponse);
            }

            string parentTagName = "/" + responseName + "/";
            if (xDoc != null)
            {
                XmlNode templatesNode = xDoc.SelectSingleNode(parentTagName + "templates");

                if (templatesNode == null ||
                    !templatesNode.HasChildNodes)
                {
                    result = false;
                }
                else
                {
                    ExtractJournalTemplateList(templatesNode, JournalTemplateList);
                }

                XmlNode filterNode = xDoc.SelectSingleNode(parentTagName + "filter");
                if (filterNode != null)
                {
                    ExtractFilterInfo(filterNode, JournalTemplateList.FilterData);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the template columns into parallel arrays and builds one TemplateProperties per
        /// label. An unknown column name logs an error and returns before any template is built.
        /// </summary>
        private static void ExtractJournalTemplateList(XmlNode journalTempplatesNode, CTemplateList JournalTemplateList)
        {
            char[] charSeparators = new char[] { '|' };
            string[] ids, labels, groups, balanceTypes, descriptions, templateTypes;
            templateTypes = descriptions = balanceTypes = groups = labels = ids = null;
            //Find the journal count
            XmlNode idNode = journalTempplatesNode.SelectSingleNode("./id");
            // The id element is optional here. Without it, every template gets an Id of -1.
            if (idNode != null)
            {
                ids = idNode.InnerText.Trim().Split(charSeparators);
                int templatesCount = ids.Length;
            }

            if (journalTempplatesNode.HasChildNodes)
            {
                foreach (XmlNode currentChildNode in journalTempplatesNode.ChildNodes)
                {
                    // Every child, empty or not, is recorded in Columns, unlike the journal
                    // version, which skips empty ones.
                    JournalTemplateList.Columns.Add(currentChildNode.Name);
                    string[] commStrArr = null;
                    ExtractAndDecodeStrArray(currentChildNode, charSeparators, ref commStrArr);
                    // Empty columns keep a null array, which BuildJournalTemplatesListData turns
                    // into defaults. No length check against the id count is made here.
                    if (!string.IsNullOrEmpty(currentChildNode.InnerText))
                    {
                        switch (currentChildNode.Name)
                        {
                            case "id":
                                break;
                            case "label":
                                labels = commStrArr.Clone() as string[];
                                break;
                            case "group":
                                groups = commStrArr.Clone() as string[];
                                break;
                            case "balanceType":
                                balanceTypes = commStrArr.Clone() as string[];
                                break;
                            case "desc":
                                descriptions = commStrArr.Clone() as string[];
                                break;
                            case "templateType":
                                templateTypes = commStrArr.Clone() as string[];
                                break;
                            default:
                                Errorlog.LogMessage(Journals.Properties.Resources.STR_JOURNAL_ERR_INVALID_DATA, true); /* Not a known node */
                                return;
                        }
                    }
                }
                BuildJournalTemplatesListData(JournalTemplateList, ids, labels, groups, balanceTypes, descriptions, templateTypes);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Appends one template per label entry. The count comes from labels, not ids, so a
        /// response without labels yields no templates even when ids exist.
        /// </summary>
        private static void BuildJournalTemplatesListData(CTemplateList JournalTemplateList, string[] ids, string[] labels, string[] groups, string[] balanceTypes, string[] descriptions, string[] templateTypes)
        {
            int numJournals = 0;
            if (labels != null)
            {
                numJournals = labels.Length;
            }
            for (int journalIndex = 0; journalIndex < numJournals; journalIndex++)
            {
                TemplateProperties templateProp = new TemplateProperties();
                // Each non-null array must have at least as many entries as labels, or indexing
                // throws IndexOutOfRangeException. A missing or empty id gives -1.
                templateProp.Id = (ids != null && !string.IsNullOrEmpty(ids[journalIndex])) ? int.Parse(ids[journalIndex]) : -1;
                templateProp.Label = (labels != null) ? labels[journalIndex] : string.Empty;
                templateProp.Group = (groups != null) ? groups[journalIndex] : string.Empty;
                templateProp.BalanceType = (balanceTypes != null) ? balanceTypes[journalIndex] : string.Empty;
                templateProp.Description = (descriptions != null) ? descriptions[journalIndex] : string.Empty;
                // When the response has no templateType column, each template defaults to the type
                // text "blank".
                templateProp.Type = (templateTypes != null) ? templateTypes[journalIndex] : "blank";
                JournalTemplateList.PropertyList.Add(templateProp);
            }
        }

        #endregion Load Template
    }
}
