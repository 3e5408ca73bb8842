/*
 * Moves a Smart View grid's state between sheet storage and a JSON record, in both directions.
 * GetActiveMetadata reads the active sheet's grid, connection, POV, page lists, sheet options and
 * data values into a MetadataInfo. WriteMetadataForActiveSheet stores that record under
 * SV_GRID_JSON, and WriteMetadata replaces the workbook's SmartViewData custom XML parts with a
 * dictionary holding it. CheckMetadataForActiveSheet and CheckMetadata read those strings back
 * through ParseJsonMetadata, which rebuilds the connection XML, form name and folder, grid XML,
 * POV XML and sheet options in storage. LAST_SYNCED_TIME is shared by both directions: a record
 * whose lastRetrieveTime is not later than the stored time is skipped. Preferences cross over
 * through FillJSON and UpdatePreferenceXML, which apply inverse mappings of the option codes.
 */
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using Oracle.SmartView.Interop.SVRC;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using SVRC = Oracle.SmartView.Interop.SVRC;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    class MetadataParser
    {
        /// <summary>
        /// Written as the provider in the connection XML for records that are not cloud records. It
        /// is also the prefix that ParseJsonMetadata strips from MetaData before decompressing.
        /// </summary>
        public static string m_sEssbaseProvider = "Analytic Services Smart View Provider";
        public static string m_sPlanningProvider = "Provider";
        public static string m_sServerURL = "";
        /// <summary>
        /// Appended by GetServerURL to the localhost URL when the provider URL does not contain
        /// m_sEssbaseExtn.
        /// </summary>
        public static string m_sPlanningExtn = ":9000/HyperionPlanning/SmartView";
        /// <summary>
        /// Both the substring GetServerURL tests in the provider URL and the path it appends when
        /// that substring is found.
        /// </summary>
        public static string m_sEssbaseExtn = "/essbase/smartview";
        /// <summary>
        /// Inverse of Compress: Base64 text is decoded to gzip bytes, inflated, and read as UTF-8.
        /// Bad Base64 raises FormatException and bytes that are not gzip raise
        /// InvalidDataException; both reach the caller.
        /// </summary>
        public static string Decompress(string compressedString)
        {

            using (var compressedStream = new MemoryStream(Convert.FromBase64String(compressedString)))
            using (var zipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
            using (var resultStream = new MemoryStream())
            {
                // The whole inflated stream is copied, so the result length is not known in
                // advance and a growable MemoryStream holds it.
                zipStream.CopyTo(resultStream);
                return Encoding.UTF8.GetString(resultStream.ToArray());
            }

        }

        /// <summary>
        /// Produces the Base64 gzip text that GetActiveMetadata appends to MetaData and Decompress
        /// turns back into the grid XML.
        /// </summary>
        public static string Compress(string uncompressedString)
        {
            using (var sourceStream = new MemoryStream(Encoding.UTF8.GetBytes(uncompressedString)))
            using (var resultStream = new MemoryStream())
            {
                // The GZipStream must be disposed before resultStream is read, because disposing
                // it flushes the last compressed block and the gzip footer; reading inside this
                // block would give truncated data that Decompress cannot inflate.
                using (var compressedStream = new GZipStream(resultStream, CompressionMode.Compress))
                {
                    sourceStream.CopyTo(compressedStream);
                }
                // ToArray returns only the bytes written, and it still works after the GZipStream
                // has closed resultStream.
                return Convert.ToBase64String(resultStream.ToArray());
            }
        }
        /// <summary>
        /// Applies a stored record to sheet storage. The record is decoded, skipped if it is not
        /// newer than LAST_SYNCED_TIME, and then used to write ConnPOV, FormName/FormFolder,
        /// HyperionXML, HyperionPOVXML and SheetOptions. LAST_SYNCED_TIME is written last.
        /// Exceptions are not caught here; both shown callers swallow them, so a failure partway
        /// leaves the keys written so far in place.
        /// </summary>
        public void ParseJsonMetadata(String strIn)
        {
            // Placeholders in order are URL, cube, provider, server, app and form path, filled at
            // the String.Format below; formAttributes and alias_table are fixed.
            String connString = "<root><conn><kvpair key=\"url\" value=\"{0}\"/><kvpair key=\"cube\" value=\"{1}\"/><kvpair key=\"provider\" value=\"{2}\"/><kvpair key=\"server\" value=\"{3}\"/><kvpair key=\"app\" value=\"{4}\"/><kvpair key=\"form\" value=\"{5}\"/><kvpair key=\"formAttributes\" value=\"\"/><kvpair key=\"alias_table\" value=\"Default\"/></conn><pov/><hidden_pov/></root>";
            // Strings from GetMetadataString carry an "SVUTF16" prefix before the Base64 text and
            // hold the workbook's dictionary of MetadataInfo; the active sheet's entry (the key
            // WriteMetadata writes it under) is used. The bytes are UTF-16LE, matching
            // Encoding.Unicode on the write side.
            bool fWorkbook = strIn.StartsWith("SVUTF16");
            // Once the prefix is noted it is removed so the rest is plain Base64. Unprefixed
            // strings come from GetMetadataStringForGrid and hold one MetadataInfo, not a
            // dictionary.
            strIn = strIn.Replace("SVUTF16", "");
            byte[] aByte = Convert.FromBase64String(strIn);
            string sIn = Encoding.Unicode.GetString(aByte);
            SVRC.ISVConnOffice11 ofCon = new SVRC.SVConnOfficeClass();
            // The dictionary key is the same fixed key WriteMetadata writes under; if it is absent
            // the indexer throws KeyNotFoundException, which the caller swallows.
            MetadataInfo pInfo = fWorkbook ? JsonConvert.DeserializeObject<Dictionary<string, MetadataInfo>>(sIn)["{00000000-0001-0000-0000-000000000000}"] : JsonConvert.DeserializeObject<MetadataInfo>(sIn);

            if (pInfo.lastRetrieveTime.Length > 0)
            {
                // RoundtripKind keeps the trailing 'Z' written by GetActiveMetadata, so both times
                // compare as UTC.
                DateTime timeNow = DateTime.Parse(pInfo.lastRetrieveTime, null, System.Globalization.DateTimeStyles.RoundtripKind);
                // LAST_SYNCED_TIME is written at the end of this method and by
                // WriteMetadataForActiveSheet with the same lastRetrieveTime text as the record.
                string lastRetrieveTime = ofCon.StorageRead(null, false, "LAST_SYNCED_TIME");
                if (lastRetrieveTime.Length > 0)
                {
                    DateTime lastRetrieve = DateTime.Parse(lastRetrieveTime, null, System.Globalization.DateTimeStyles.RoundtripKind);
                    // Equal ticks also return. Parsing the same record a second time, or a record
                    // this sheet has just written, changes nothing.
                    if (timeNow.Ticks <= lastRetrieve.Ticks)
                    {
                        // Skip this auto task as retrieve was triggered by user afterwards
                        return;
                    }
                }
            }

            // GetActiveMetadata prefixes MetaData with the provider display name and "//SV//"; a
            // "Planning" prefix marks a cloud record and selects "Planning" as the provider in the
            // connection XML.
            bool isCloudProvider = pInfo.MetaData.Contains("Planning//SV//");
            SVRC.ISVConnection5 cn = new SVRC.SVConnectionClass();
            String formPath = "";

            // Connection fields come from the first source present: NodeID's nested metadata, then
            // NodeID's own fields, then the top-level metadata that GetActiveMetadata fills. If
            // none is present, App, Cube and Server stay unset and formPath stays empty.
            if (pInfo.GetType().GetProperty("NodeID") != null && pInfo.NodeID != null)
            {
                if (pInfo.NodeID != null && pInfo.NodeID.GetType().GetProperty("metadata") != null && pInfo.NodeID.metadata != null)
                {
                    cn.App = pInfo.NodeID.metadata.app;
                    // A non-empty formPath marks a form, and then the cube is left blank in the
                    // connection XML.
                    cn.Cube = pInfo.NodeID.metadata.formPath.Length > 0 ? "" : pInfo.NodeID.metadata.cube;
                    cn.Server = pInfo.NodeID.metadata.srv;
                    formPath = pInfo.NodeID.metadata.formPath;
                }
                else // Older version of SetDimMbrs from Smart View
                {
                    cn.App = pInfo.NodeID.app;
                    cn.Cube = pInfo.NodeID.formPath.Length > 0 ? "" : pInfo.NodeID.cube;
                    cn.Server = pInfo.NodeID.srv;
                    formPath = pInfo.NodeID.formPath;
                }
            }
            else if (pInfo.GetType().GetProperty("metadata") != null && pInfo.metadata != null)
            {
                // This is the shape GetActiveMetadata writes, where formPath is set only for
                // forms.
                cn.App = pInfo.metadata.app;
                cn.Cube = pInfo.metadata.formPath.Length > 0 ? "" : pInfo.metadata.cube;
                cn.Server = pInfo.metadata.srv;
                formPath = pInfo.metadata.formPath;

            }

            cn.URL = pInfo.Url;
            cn.URL = cn.URL.Replace("localhost", cn.Server);
            cn.XML = String.Format(connString, cn.URL, cn.Cube, isCloudProvider ? "Planning" : m_sEssbaseProvider, cn.Server, cn.App, formPath);
            // formPath is "folder/name", so this keeps the text after the last '/'. For example
            // "/Plans/Q1" gives "Q1", and a path with no '/' is returned whole. FormFolder then
            // becomes formPath without that trailing name, so "/Plans/Q1" gives "/Plans/".
            String formName = formPath.Substring(formPath.LastIndexOf('/') + 1);
            Worksheet sheet = (Worksheet)((Application)ofCon.GetOfficeApplication()).ActiveSheet;
            // ConnPOV is written before the grid XML is checked, so a record with no grid element
            // still updates the connection.
            ofCon.StorageWrite(null, "ConnPOV", cn.XML);
            // An empty name means an ad hoc grid, so FormName and FormFolder keep whatever storage
            // already holds.
            if (formName != "")
            {
                ofCon.StorageWrite(null, "FormName", formName);
                ofCon.StorageWrite(null, "FormFolder", formPath.Remove(formPath.Length - formName.Length));
            }

            // Only the known prefix is removed; what is left is the Base64 text from Compress.
            String xmlData = isCloudProvider ? pInfo.MetaData.Replace("Planning//SV//", "") : pInfo.MetaData.Replace("Analytic Services Smart View Provider//SV//", "");
            xmlData = Decompress(xmlData);
            var doc = new XmlDocument();
            doc.LoadXml(xmlData);
            // The grid element is looked up as a direct child of the first node of the stored grid
            // XML, matching the path GetActiveMetadata reads data values from.
            var n = doc.FirstChild.SelectSingleNode("grid");

            // With no grid element the method stops after ConnPOV and the form keys. HyperionXML,
            // the POV XML, options and LAST_SYNCED_TIME are then left unchanged, so the same
            // record is not treated as synced.
            if (n == null)
                return;

            // The flag is appended inside the grid element, so it is saved as part of HyperionXML
            // below; forms do not get it.
            if (formName == "")
            {
                var node = doc.CreateElement("gridDirty");
                node.InnerText = "1";
                n.AppendChild(node);
            }

            bool isDataGrid = false;

            // A res_ExecuteGrid root marks parity content with the POV hidden. isDataGrid then
            // makes UpdatePreferenceXML write memberDisplayEssbase rather than memberDisplay.
            if (doc.FirstChild.Name == "res_ExecuteGrid")
            {
                ofCon.StorageWrite(null, "SheetHasParityContent", "1");
                ofCon.StorageWrite(null, "ShowPOV", "0");
                isDataGrid = true;
            }

            // Only the grid element is stored; the response root around it is dropped.
            xmlData = n.OuterXml;
            ofCon.StorageWrite(null, "HyperionXML", xmlData);
            WritePOVXML(ofCon, ref pInfo);
            // A null AvailableServices counts as no NonUniqueOutline service, so label modes are
            // written without the swap.
            UpdatePreferenceXML(pInfo.preferences, ofCon, isDataGrid, pInfo.AvailableServices != null && pInfo.AvailableServices.Contains("NonUniqueOutline"));
            // Written only after every earlier write succeeded, so an exception above leaves the
            // old sync time and a later parse retries the record.
            ofCon.StorageWrite(null, "LAST_SYNCED_TIME", pInfo.lastRetrieveTime);
        }

        /// <summary>
        /// Builds one DIM element per PovDims entry. GetActiveMetadata puts both page and POV
        /// dimensions there, in grid order. GetLocalPOV reads the MBRSNAME lists back from the same
        /// HyperionPOVXML key.
        /// </summary>
        private void WritePOVXML(SVRC.ISVConnOffice11 oSVConnOffice, ref MetadataInfo inf)
        {
            // MBRSNAME and MBRSDESC both get the same '|'-joined list, and CSEL gets the 1-based
            // position of the chosen member in it.
            string dimXML = "<DIM><DIMNAME>{0}</DIMNAME><DIMDESC></DIMDESC><MBR>{1}</MBR><MBRSNAME>{2}</MBRSNAME><MBRSDESC>{3}</MBRSDESC><CSEL>{4}</CSEL></DIM>";
            string povXML = "<POV>";
            for (int i = 0; i < inf.PovDims.Count(); i++)
            {
                string dimName = inf.PovDims[i].Name;
                string pov = inf.PovDims[i].Pov;
                string dispnames = pov;
                // Without a local list the selection is the single member at position 1.
                int pos = 1;

                // A POV dimension that localPOV does not hold (its stored POV XML lacked it) keeps
                // its member alone as the list.
                if (inf.localPOV != null && inf.localPOV.ContainsKey(dimName) && inf.localPOV[dimName] != null)
                {
                    // For example, a list {"Q1","Q2","Q3"} with pov "Q2" gives pos 2 and dispnames
                    // "Q1|Q2|Q3". A pov missing from the list gives IndexOf -1, so pos is 0.
                    pos = inf.localPOV[dimName].ToList().IndexOf(pov) + 1;
                    dispnames = string.Join("|", inf.localPOV[dimName]);
                }

                povXML = povXML + string.Format(dimXML, dimName, pov, dispnames, dispnames, pos);

            }

            povXML = povXML + "</POV>";
            // The finished POV XML replaces the stored HyperionPOVXML whole.
            oSVConnOffice.StorageWrite(null, "HyperionPOVXML", povXML);
        }

        /// <summary>
        /// The "SVUTF16" prefix tells ParseJsonMetadata that the Base64 text holds a dictionary of
        /// records and that the JSON bytes are UTF-16LE. Base64 uses no XML-special characters, so
        /// WriteMetadata can put the result inside an element without escaping.
        /// </summary>
        public string GetMetadataString(Dictionary<string, MetadataInfo> storedMetadata)
        {
            string metadataJson = JsonConvert.SerializeObject(storedMetadata);
            byte[] bytesToEncode = Encoding.Unicode.GetBytes(metadataJson);
            string metadataLocalString = "SVUTF16" + Convert.ToBase64String(bytesToEncode);
            return metadataLocalString;
        }

        /// <summary>
        /// Same encoding as GetMetadataString but for a single record and with no prefix, which
        /// makes ParseJsonMetadata deserialize one MetadataInfo.
        /// </summary>
        public string GetMetadataStringForGrid(MetadataInfo storedMetadata)
        {
            string metadataJson = JsonConvert.SerializeObject(storedMetadata);
            byte[] bytesToEncode = Encoding.Unicode.GetBytes(metadataJson);
            string metadataLocalString = Convert.ToBase64String(bytesToEncode);
            return metadataLocalString;
        }

        /// <summary>
        /// Reads the record WriteMetadataForActiveSheet stored under SV_GRID_JSON and applies it.
        /// An empty value does nothing, and any exception from reading or parsing is swallowed.
        /// </summary>
        public void CheckMetadataForActiveSheet()
        {
            try
            {
                SVRC.ISVConnOffice2 oSVConnOffice = new SVRC.SVConnOfficeClass();
                string sGridMetadata = oSVConnOffice.StorageRead(null, false, "SV_GRID_JSON");

                if (sGridMetadata.Length > 0)
                {
                    ParseJsonMetadata(sGridMetadata);
                }
            }
            catch (Exception e)

            {
                //Old files might not have the key, so ignore exception Smart View Exception log if tab does not have metadata.
            }
        }

        /// <summary>
        /// Workbook-level counterpart of CheckMetadataForActiveSheet: it scans the custom XML parts
        /// that WriteMetadata adds.
        /// </summary>
        public void CheckMetadata()
        {
            try
            {
                SVRC.ISVConnOffice2 oSVConnOffice = new SVRC.SVConnOfficeClass();
                // Parts are read from the active workbook of the host application returned by the
                // connection object.
                Microsoft.Office.Core.CustomXMLParts cusXMLParts = ((Microsoft.Office.Interop.Excel.Application)oSVConnOffice.GetOfficeApplication()).ActiveWorkbook.CustomXMLParts;
                XmlDocument xmlXMLPart = new XmlDocument();
                // Every SmartViewData part in the SV_SHEET_MGR_MAP namespace is parsed. Each part
                // decodes to the workbook's dictionary of MetadataInfo, and one part that fails
                // does not stop the others.
                foreach (Microsoft.Office.Core.CustomXMLPart item in cusXMLParts)
                {

                    string sCustData = item.XML;
                    try
                    {
                        // One XmlDocument is reused; each LoadXml replaces its content, so no
                        // state carries over between parts.
                        xmlXMLPart.LoadXml(sCustData);
                        // The element has a default namespace, so Name is the bare local name and
                        // NamespaceURI carries SV_SHEET_MGR_MAP.
                        if ((xmlXMLPart.DocumentElement.Name == "SmartViewData") && (xmlXMLPart.DocumentElement.NamespaceURI == "SV_SHEET_MGR_MAP"))
                        {
                            // InnerText is the prefixed Base64 text, so ParseJsonMetadata takes
                            // the dictionary path and applies the entry under the fixed key.
                            // Several matching parts are each applied in turn.
                            ParseJsonMetadata(xmlXMLPart.DocumentElement.InnerText);
                        }
                    }
                    catch (Exception e)

                    {
                        //Old xml should now be parsable, so ignore exception
                        //This may happen due to trailing new line added by SVXLL during retrieve
                    }
                }
            }
            catch (Exception e)

            {
                //Old files might not have the key, so ignore exception Smart View Exception log if tab does not have metadata.
            }
        }

        /// <summary>
        /// Captures the active sheet's grid and stores it as one record under SV_GRID_JSON.
        /// </summary>
        public void WriteMetadataForActiveSheet()
        {
            try
            {
                SVRC.ISVConnOffice2 oSVConnOffice = new SVRC.SVConnOfficeClass();
                MetadataInfo metadataInfo;


                // Null when there is no active sheet or grid; the exception this causes at the
                // LAST_SYNCED_TIME write is swallowed below.
                metadataInfo = GetActiveMetadata();


                string metadataString = GetMetadataStringForGrid(metadataInfo);
                oSVConnOffice.StorageWrite(null, "SV_GRID_JSON", metadataString);
                // Storing the record's own lastRetrieveTime as the sync time means that applying
                // this record right away returns early in ParseJsonMetadata.
                oSVConnOffice.StorageWrite(null, "LAST_SYNCED_TIME", metadataInfo.lastRetrieveTime);
            }
            catch (Exception e)

            {
                //Old files might not have the key, so ignore exception Smart View Exception log if tab does not have metadata.
            }
        }

        /// <summary>
        /// Replaces all SmartViewData parts with a single new one holding the active sheet's
        /// record. Existing parts are deleted first, so if GetActiveMetadata then returns null the
        /// workbook is left with no such part.
        /// </summary>
        public void WriteMetadata()
        {
            try
            {
                SVRC.ISVConnOffice2 oSVConnOffice = new SVRC.SVConnOfficeClass();
                Microsoft.Office.Core.CustomXMLParts cusXMLParts = ((Microsoft.Office.Interop.Excel.Application)oSVConnOffice.GetOfficeApplication()).ActiveWorkbook.CustomXMLParts;
                XmlDocument xmlXMLPart = new XmlDocument();
                foreach (Microsoft.Office.Core.CustomXMLPart item in cusXMLParts)
                {

                    string sCustData = item.XML;
                    try
                    {
                        xmlXMLPart.LoadXml(sCustData);
                        if ((xmlXMLPart.DocumentElement.Name == "SmartViewData") && (xmlXMLPart.DocumentElement.NamespaceURI == "SV_SHEET_MGR_MAP"))
                        {
                            // Parts that fail to load or have another root are kept; only matching
                            // ones are deleted.
                            item.Delete();
                        }
                    }
                    catch (Exception e)

                    {
                        //Old xml should now be parsable, so ignore
                        //This may happen due to trailing new line added by SVXLL during retrieve
                    }

                }

                Dictionary<string, MetadataInfo> metadataLocal = new Dictionary<string, MetadataInfo>();

                // The fixed key is the one ParseJsonMetadata looks up; a dictionary is still
                // written even though it holds one entry.
                metadataLocal["{00000000-0001-0000-0000-000000000000}"] = GetActiveMetadata();

                if (metadataLocal["{00000000-0001-0000-0000-000000000000}"] != null)
                {
                    string xmlString = "<?xml version=\"1.0\"?><SmartViewData xmlns=\"SV_SHEET_MGR_MAP\">";
                    string metadataLocalString = GetMetadataString(metadataLocal);
                    // The Base64 text becomes the element's only content, which CheckMetadata
                    // reads back as InnerText.
                    string xmlFinalString = xmlString + metadataLocalString + "</SmartViewData>";
                    cusXMLParts.Add(xmlFinalString);
                }

            }
            catch (Exception e)

            {
                //Old files might not have the key, so ignore exception Smart View Exception log if tab does not have metadata.
            }
        }

        /// <summary>
        /// Fills the JSON POV entry and the matching PovDims entry from a grid POV dimension. The
        /// POV dimension carries no row or column position, so Index is 0 and titleRow and titleCol
        /// are -1.
        /// </summary>
        private void AddPOVDimInfo(ref SVRC.ISVGridPOVDimension oDim, ref POVDimInfo POVDim, ref GridDimensionInfo dimObj)
        {
            POVDim.hidden = "0";
            POVDim.dimType = "POV";
            POVDim.display = oDim.POVDisplayMemberName;
            POVDim.pov = oDim.POVMemberName;
            dimObj.Name = oDim.Name;
            dimObj.Display = oDim.POVDisplayMemberName;
            dimObj.Id = oDim.ID;
            dimObj.Index = 0;
            dimObj.titleRow = -1;
            dimObj.titleCol = -1;
            dimObj.Pov = oDim.POVMemberName;
        }


        /// <summary>
        /// Same as AddPOVDimInfo for a page dimension, and it also attaches that dimension's member
        /// list from pagemap. PageDim.id must already be set, as GetActiveMetadata does, because it
        /// keys the lookup; a missing key throws KeyNotFoundException.
        /// </summary>
        private void AddPageDimInfo(ref SVRC.ISVGridPageDimension oDim, ref PageDimInfo PageDim, ref GridDimensionInfo dimObj, ref Dictionary<string, PageMember[]> pagemap)
        {
            PageDim.hidden = "0";
            PageDim.dimType = "Page";
            PageDim.display = oDim.DisplaySelectedMemberName;
            PageDim.mbr = oDim.SelectedMemberName;
            PageDim.page = -1;
            PageDim.members = pagemap[PageDim.id.ToString()];
            // Stops at the first member whose name equals the selected member, giving its 0-based
            // index. For example, names {"Jan","Feb","Mar"} with "Feb" selected give page 1. With
            // no match page stays -1.
            for (int idx = 0; idx < PageDim.members.Count() && PageDim.page < 0; idx++)
            {
                if (PageDim.members[idx].name == PageDim.mbr)
                    PageDim.page = idx;
            }

            dimObj.Name = oDim.Name;
            dimObj.Display = oDim.DisplaySelectedMemberName;
            dimObj.Id = oDim.ID;
            dimObj.Index = 0;
            dimObj.titleRow = -1;
            dimObj.titleCol = -1;
            dimObj.Pov = oDim.SelectedMemberName;
        }

        private void AddRowColDimInfo(ref SVRC.ISVGridDimension oDim, ref RowColDimInfo RowColDim, ref GridDimensionInfo dimObj)
        {
            RowColDim.hidden = "0";
            // The first three letters of the type enum name become "ROW" or something else. Any
            // value other than "ROW" is stored as "Col", so this method treats each non-row
            // dimension as a column.
            RowColDim.dimType = oDim.type.ToString().Substring(0, 3);
            RowColDim.display = oDim.Name;
            RowColDim.dimType = RowColDim.dimType == "ROW" ? "Row" : "Col";
            dimObj.Name = oDim.Name;
            dimObj.Display = oDim.Name;
            dimObj.Id = oDim.ID;
            // Only row and column dimensions carry a position; the cast to the row/col interface
            // supplies it.
            dimObj.Index = ((SVRC.ISVGridRowColDimension)oDim).RowColPos;
            dimObj.titleRow = -1;
            dimObj.titleCol = -1;
        }

        /// <summary>
        /// Maps the three-letter type prefix to a record type. "ROW" and "COL" share one type,
        /// "USE" is a user variable, "POV" depends on isAdhoc, and any other prefix (such as "PAG")
        /// gets a page record.
        /// </summary>
        private DimensionInfo GetDimInfoInstance(String dimtype, bool isAdhoc = false)
        {
            if (dimtype == "ROW" || dimtype == "COL")
            {
                return new RowColDimInfo();
            }
            else if (dimtype == "USE")
            {
                return new UVDimInfo();
            }
            else if (dimtype == "POV")
            {
                if (isAdhoc == false)
                    return new POVDimInfo();
                else
                    return new POVDimInfoAdhoc();
            }
            else
            {
                return new PageDimInfo();

            }
        }

        /// <summary>
        /// Writes the preferences in a record back into the sheet's SheetOptions XML. Value
        /// mappings are the inverse of FillJSON. Any named option missing from the XML makes its
        /// lookup null and throws, and because SheetOptions is written only at the end, nothing is
        /// saved in that case.
        /// </summary>
        private void UpdatePreferenceXML(Preferences pref, SVRC.ISVConnOffice11 oSVConnOffice, bool isParity, bool isNonUnique)
        {
            Object value;
            string val2 = "";
            SmartViewOptions.HypGetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_MISSING_LABEL, out value, val2);
            if (oSVConnOffice == null)
                return;

            // SheetOptions is the same XML that FillJSON reads when the record is built.
            String sOptions = oSVConnOffice.StorageRead(null, false, "SheetOptions");

            // With no stored options, the missing label option is set and SheetOptions is read
            // again; if it is still empty nothing is written.
            if (sOptions.Length <= 0)
            {
                SmartViewOptions.HypSetOption(SmartViewOptions.HYP_SVC_OPTIONS_INDEX.HSV_MISSING_LABEL, "#Missing", val2);
                sOptions = oSVConnOffice.StorageRead(null, false, "SheetOptions");

                if (sOptions.Length <= 0)
                    return;
            }

            XmlDocument currOpitons = new XmlDocument();
            currOpitons.LoadXml(sOptions);
            var n = currOpitons.SelectSingleNode("root");

            if (n == null)
                return;

            // The null check comes after SheetOptions is loaded. GetActiveMetadata leaves
            // preferences null when its service query fails, so such records change no options.
            if (pref == null)
            {
                return;
            }

            // Zoom expand names map back to codes: "children" 0, "all" 1, "bottom" 2. Any other
            // text is written unchanged.
            String value1 = pref.zoomin.mode;

            if (value1 == "children") value1 = "0";
            else if (value1 == "all") value1 = "1";
            else if (value1 == "bottom") value1 = "2";
            (currOpitons.SelectSingleNode("//option[@key='ziExpand']") as XmlElement).Attributes["value"].Value = value1;


            // The ancestor names map to "top" 0 and "bottom" 1. The following options are copied
            // from the record, except supRepeatedMembers, which is always written as "0".
            // bIgnoreFormulaAndComment is the inverse of formulaRetention: "1" gives "0" and
            // anything else gives "1".
            value1 = pref.zoomin.ancestor;
            if (value1 == "top") value1 = "0";
            else if (value1 == "bottom") value1 = "1";
            (currOpitons.SelectSingleNode("//option[@key='ziAncestor']") as XmlElement).Attributes["value"].Value = value1;
            (currOpitons.SelectSingleNode("//option[@key='strRepMissinglabel']") as XmlElement).Attributes["value"].Value = pref.missingLabelText.val;
            (currOpitons.SelectSingleNode("//option[@key='strRepNoAccesslabel']") as XmlElement).Attributes["value"].Value = pref.noAccessText.val;
            (currOpitons.SelectSingleNode("//option[@key='strRepInvalidlabel']") as XmlElement).Attributes["value"].Value = pref.meaninglessLabelText.val;

            (currOpitons.SelectSingleNode("//option[@key='supRowsNoDataMissing']") as XmlElement).Attributes["value"].Value = pref.rowSuppression.missing;
            (currOpitons.SelectSingleNode("//option[@key='supRowsZeros']") as XmlElement).Attributes["value"].Value = pref.rowSuppression.zero;
            (currOpitons.SelectSingleNode("//option[@key='supRowsInvalid']") as XmlElement).Attributes["value"].Value = pref.rowSuppression.invalid;
            (currOpitons.SelectSingleNode("//option[@key='supRepeatedMembers']") as XmlElement).Attributes["value"].Value = "0";
            (currOpitons.SelectSingleNode("//option[@key='supUnderScores']") as XmlElement).Attributes["value"].Value = pref.rowSuppression.underscore;
            (currOpitons.SelectSingleNode("//option[@key='supColsNoDataMissing']") as XmlElement).Attributes["value"].Value = pref.colSuppression.missing;
            (currOpitons.SelectSingleNode("//option[@key='supColsZeros']") as XmlElement).Attributes["value"].Value = pref.colSuppression.zero;
            (currOpitons.SelectSingleNode("//option[@key='supColsInvalid']") as XmlElement).Attributes["value"].Value = pref.colSuppression.invalid;
            (currOpitons.SelectSingleNode("//option[@key='supColsNoAccess']") as XmlElement).Attributes["value"].Value = pref.colSuppression.noaccess;
            (currOpitons.SelectSingleNode("//option[@key='supBlocksMissing']") as XmlElement).Attributes["value"].Value = pref.BlockSuppression.Missing;
            (currOpitons.SelectSingleNode("//option[@key='bAdjustColumns']") as XmlElement).Attributes["value"].Value = pref.adjustColumnWidth.val;
            (currOpitons.SelectSingleNode("//option[@key='mbrRetIncludeSelection']") as XmlElement).Attributes["value"].Value = pref.includeSelection.val;
            (currOpitons.SelectSingleNode("//option[@key='mbrRetWithinSelectedGroup']") as XmlElement).Attributes["value"].Value = pref.withinSelectedGroup.val;
            (currOpitons.SelectSingleNode("//option[@key='bFormulaFill']") as XmlElement).Attributes["value"].Value = pref.formulaRetention.fill;
            (currOpitons.SelectSingleNode("//option[@key='bIgnoreFormulaAndComment']") as XmlElement).Attributes["value"].Value = (pref.formulaRetention.formulaRetention == "1" ? "0" : "1");
            (currOpitons.SelectSingleNode("//option[@key='modeDataLessNav']") as XmlElement).Attributes["value"].Value = pref.navigate.withoutData;
            // FillJSON swapped label modes 0 and 2 for outlines with non-unique members; the same
            // swap turns them back.
            int labelMode = pref.includeDescriptionInLabel.val;
            // Mode 1 is never swapped. With the swap active, 2 becomes 0 and 0 becomes 2.
            if (isNonUnique && labelMode != 1)
                labelMode = (labelMode == 2 ? 0 : 2);
            (currOpitons.SelectSingleNode((isParity ? "//option[@key='memberDisplayEssbase']" : "//option[@key='memberDisplay']")) as XmlElement).Attributes["value"].Value = labelMode.ToString();
            // All option changes are saved in one write of the whole document.
            oSVConnOffice.StorageWrite(null, "SheetOptions", currOpitons.OuterXml);
        }

        /// <summary>
        /// Reads SheetOptions XML into a Preferences object. Every option element becomes a
        /// key/value pair, and named keys are then mapped into the record's preference types. A key
        /// that is absent yields null from TryGetValue, and that null is passed to the constructor.
        /// </summary>
        private Preferences FillJSON(String xmlData, bool isParity, bool isNonUnique)
        {
            XmlDocument currOptions = new XmlDocument();
            currOptions.LoadXml(xmlData);
            ConcurrentDictionary<string, string> preferences = new ConcurrentDictionary<string, string>();
            // Options are collected in parallel. For a duplicate key TryAdd keeps whichever copy
            // is added first, which can differ from run to run. An option without a key attribute
            // is stored under "".
            Parallel.ForEach(currOptions.GetElementsByTagName("option").Cast<XmlNode>(), (childNode) =>
            {
                string key = "";
                string attrValue = "";
                foreach (XmlAttribute attr in childNode.Attributes)
                {
                    if (attr.Name == "key")
                        key = attr.Value;
                    if (attr.Name == "value")
                        attrValue = attr.Value;

                }

                preferences.TryAdd(key, attrValue);
            });

            string val;
            Preferences pref = new Preferences();
            preferences.TryGetValue("strRepMissinglabel", out val);
            pref.missingLabelText = new MissingLabelText(val);
            preferences.TryGetValue("strRepNoAccesslabel", out val);
            pref.noAccessText = new NoAccessText(val);
            preferences.TryGetValue("strRepInvalidlabel", out val);
            pref.meaninglessLabelText = new MeaninglessLabelText(val);
            preferences.TryGetValue("supRowsNoDataMissing", out val);
            string val1;
            preferences.TryGetValue("supRowsZeros", out val1);
            string val2;
            preferences.TryGetValue("supRowsInvalid", out val2);
            string val3;
            preferences.TryGetValue("supRepeatedMembers", out val3);
            string val4;
            preferences.TryGetValue("supUnderScores", out val4);
            string noaccess;
            preferences.TryGetValue("supRowsNoAccess", out noaccess);
            pref.rowSuppression = new RowSuppression(val1, val2, val, noaccess, val4);
            preferences.TryGetValue("supColsNoDataMissing", out val);
            preferences.TryGetValue("supColsZeros", out val1);
            preferences.TryGetValue("supColsInvalid", out val2);
            preferences.TryGetValue("supColsNoAccess", out noaccess);
            pref.colSuppression = new ColSuppression(val1, val2, val, noaccess, val4);
            preferences.TryGetValue("supBlocksMissing", out val);
            pref.BlockSuppression = new BlockSuppression(val);
            preferences.TryGetValue("bAdjustColumns", out val);
            pref.adjustColumnWidth = new AdjustColumnWidth(val);
            // The code-to-name mapping below is the reverse of the one in UpdatePreferenceXML.
            // Codes other than 0 to 2 pass through as the raw text.
            preferences.TryGetValue("ziExpand", out val);

            if (val == "0") val = "children";
            else if (val == "1") val = "all";
            else if (val == "2") val = "bottom";

            preferences.TryGetValue("ziAncestor", out val1);

            if (val1 == "0") val1 = "top";
            else if (val1 == "1") val1 = "bottom";

            preferences.TryGetValue("ziAncestorEssbase", out val2);
            // The ancestor text and the expand text are passed to Zoomin; UpdatePreferenceXML
            // reads them back as ancestor and mode.
            pref.zoomin = new Zoomin(val1, val);
            preferences.TryGetValue("mbrRetIncludeSelection", out val);
            pref.includeSelection = new IncludeSelection(val);
            preferences.TryGetValue("mbrRetWithinSelectedGroup", out val);
            pref.withinSelectedGroup = new WithinSelectedGroup(val);
            preferences.TryGetValue("cellStatus", out val);
            pref.celltext = new Celltext(val);
            preferences.TryGetValue("bFormulaFill", out val);
            preferences.TryGetValue("bIgnoreFormulaAndComment", out val1);
            preferences.TryGetValue("bCommentDlgEnable", out val2);
            pref.formulaRetention = new FormulaRetention(val1 == "1" ? "0" : "1", val, val2); preferences.TryGetValue("bSubmitZero", out val);
            preferences.TryGetValue("bCommentDlgEnable", out val);
            preferences.TryGetValue("bIgnoreFormulaAndComment", out val1);
            // Each preference is built from the last value read into val.
            preferences.TryGetValue("modeDataLessNav", out val);
            pref.navigate = new Navigate(val);
            preferences.TryGetValue("supBlocksMissing", out val);
            pref.BlockSuppression = new BlockSuppression(val);
            preferences.TryGetValue("essIndent", out val);
            // A missing essIndent is null, which Convert.ToInt32 turns into 0; text that is not
            // numeric throws FormatException.
            pref.pageMemberIndent = new PageMemberIndent(Convert.ToInt32(val));
            // Parity grids keep their label mode under a separate key, the same choice
            // UpdatePreferenceXML makes when writing.
            preferences.TryGetValue((isParity ? "memberDisplayEssbase" : "memberDisplay"), out val);
            pref.includeDescriptionInLabel = new IncludeDescriptionInLabel();
            // "1" and "2" keep their values; anything else, including a missing key, becomes 0.
            pref.includeDescriptionInLabel.val = val == "1" ? 1 : (val == "2" ? 2 : 0);

            // For outlines with non-unique members, any label mode other than 1 is swapped between
            // 0 and 2. UpdatePreferenceXML swaps it back when writing.
            if (isNonUnique && pref.includeDescriptionInLabel.val != 1)
            {
                pref.includeDescriptionInLabel.val = (pref.includeDescriptionInLabel.val == 2 ? 0 : 2);
            }

            return pref;
        }

        /// <summary>
        /// Rebuilds each POV dimension's member list from the HyperionPOVXML that WritePOVXML
        /// writes. An empty store gives an empty dictionary.
        /// </summary>
        private Dictionary<String, String[]> GetLocalPOV(SVRC.ISVConnOffice2 oSVConnOffice)
        {
            Dictionary<String, String[]> localpov = new Dictionary<String, String[]>();
            String sPOVXML = oSVConnOffice.StorageRead(null, false, "HyperionPOVXML");

            if (sPOVXML.Length > 0)
            {
                XmlDocument povXML = new XmlDocument();
                povXML.LoadXml(sPOVXML);
                XmlNodeList dims = povXML.GetElementsByTagName("DIM");
                for (int i = 0; i < dims.Count; i++)
                {
                    try
                    {
                        String dimName = dims[i].SelectSingleNode("DIMNAME").InnerText;
                        // For example, MBRSNAME "Q1|Q2" gives {"Q1","Q2"}, and an empty MBRSNAME
                        // gives a list holding one empty string.
                        String[] mbrDispNames = dims[i].SelectSingleNode("MBRSNAME").InnerText.Split('|');
                        // A DIM missing DIMNAME or MBRSNAME, or repeating a name already added,
                        // throws here and is skipped by the empty catch, so the first entry for a
                        // name wins.
                        localpov.Add(dimName, mbrDispNames);
                    }
                    catch { }
                }
            }

            return localpov;
        }

        /// <summary>
        /// Fills pagemap, keyed by the dimId attribute text, with the member details of each
        /// pageList element. AddPageDimInfo later looks these up by the page dimension's id.
        /// </summary>
        private void populatePageList(ref XmlDocument doc, ref Dictionary<string, PageMember[]> pagemap)
        {

            //Populate Page dimension member details
            XmlNodeList pageList = doc.GetElementsByTagName("pageList");
            // Each pageList is handled alone, so a failure in one does not affect the others. A
            // later pageList with the same dimId replaces the earlier array.
            for (int i = 0; i < pageList.Count; i++)
            {
                try
                {
                    String dimid = pageList[i].Attributes.GetNamedItem("dimId").InnerText;
                    // The array is sized by all child nodes. If a child lacks one of the
                    // attributes read below, the exception stops the inner loop and the remaining
                    // slots stay null.
                    pagemap[dimid] = new PageMember[pageList[i].ChildNodes.Count];
                    for (int j = 0; j < pageList[i].ChildNodes.Count; j++)
                    {
                        var node = pageList[i].ChildNodes[j];
                        pagemap[dimid][j] = new PageMember();
                        pagemap[dimid][j].name = node.Attributes.GetNamedItem("name").InnerText;
                        pagemap[dimid][j].display = node.Attributes.GetNamedItem("display").InnerText;
                        pagemap[dimid][j].level = node.Attributes.GetNamedItem("lvl").InnerText;
                        pagemap[dimid][j].id = node.Attributes.GetNamedItem("id").InnerText;

                    }
                }
                catch
                {
                    //We did this to handle some issue with ad-hoc. Hangs on to the pagemap[dimid] = new PageMember[0];
                }

            }
        }

        private string GetServerURL(String providerurl)
        {
            if (m_sServerURL == "http://localhost")
            {
                return m_sServerURL + (providerurl.Contains(m_sEssbaseExtn) ? m_sEssbaseExtn : m_sPlanningExtn);
            }
            else if (m_sServerURL != "")
            {
                // Any other set value is returned as is, and the provider URL's path is dropped.
                return m_sServerURL;
            }

            return providerurl;
        }

        /// <summary>
        /// Builds the record for the active sheet's grid: connection, form path, preferences, the
        /// compressed grid XML, dimension lists and data values. Returns null when there is no
        /// active sheet or the sheet has no grid.
        /// </summary>
        private MetadataInfo GetActiveMetadata()
        {
            MetadataInfo metadata = null;
            SVRC.ISVConnOffice2 oSVConnOffice = new SVRC.SVConnOfficeClass();
            Application excelApp = (Application)oSVConnOffice.GetOfficeApplication();
            Worksheet activeSheet = (Worksheet)excelApp.ActiveSheet;

            if (activeSheet != null)
            {
                SVRC.ISVGrid6 activeGrid = ((SVRC.ISVGrid6)oSVConnOffice.get_WorksheetGrid(activeSheet));

                if (activeGrid != null)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(activeGrid.XML);
                    Dictionary<String, PageMember[]> pagemap = new Dictionary<String, PageMember[]>();

                    // Page member lists are read only for forms. An ad hoc grid with a page
                    // dimension gets no pagemap entry, so AddPageDimInfo throws for it.
                    if (activeGrid.IsForm)
                    {
                        populatePageList(ref xmlDoc, ref pagemap);
                    }

                    string sOptions = oSVConnOffice.StorageRead(null, false, "SheetOptions");
                    metadata = new MetadataInfo();
                    // UTC with a 'Z' suffix and milliseconds; ParseJsonMetadata compares this text
                    // with LAST_SYNCED_TIME.
                    metadata.lastRetrieveTime = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
                    metadata.metadata = new Metadata();
                    SVRC.ISVConnection5 conn = (SVRC.ISVConnection5)activeGrid.Connection;
                    metadata.metadata.app = conn.App;
                    metadata.metadata.cube = conn.Cube;
                    metadata.metadata.srv = conn.Server;
                    metadata.metadata.type = activeGrid.IsForm ? "doc" : "cube";
                    metadata.Url = GetServerURL(conn.URL);

                    // localPOV stays null for forms. The localPOV lookup below is guarded by the
                    // same IsForm test.
                    if (!activeGrid.IsForm)
                    {
                        metadata.localPOV = GetLocalPOV(oSVConnOffice);
                    }

                    metadata.ActionType = "refresh";

                    try
                    {
                        // If this call or FillJSON throws, preferences stays null and
                        // AvailableServices becomes a one-element array holding null. That array
                        // contains neither "Parity" nor "NonUniqueOutline", and
                        // UpdatePreferenceXML then returns before writing options.
                        SVRC.AvailableServices sVCs = conn.GetAvailableServicesEx(false, true);

                        if (activeGrid.IsForm)
                        {
                            metadata.AvailableServices = sVCs.Forms;
                        }
                        else
                        {
                            metadata.AvailableServices = sVCs.Adhoc;
                        }

                        bool isParityEnabled = (metadata.AvailableServices.Contains("Parity"));
                        bool isNonUnique = (metadata.AvailableServices.Contains("NonUniqueOutline"));
                        metadata.preferences = FillJSON(sOptions, isParityEnabled, isNonUnique);
                    }

                    catch (Exception)
                    {
                        // Disable entire New Report / Edit Format / Form support
                        metadata.AvailableServices = new String[1];
                    }

                    if (activeGrid.IsForm)
                    {
                        // For example, folder "/Budget" and name "Rev" give "/Budget/Rev".
                        // ParseJsonMetadata splits this back into FormName "Rev" and FormFolder
                        // "/Budget/".
                        metadata.metadata.formPath = activeGrid.formPath + "/" + activeGrid.formName;
                    }

                    metadata.metadata.type = activeGrid.IsForm ? "doc" : "cube";
                    string gridProvider = conn.ProviderDisplayName;
                    // The provider display name before "//SV//" is how ParseJsonMetadata tells a
                    // cloud record apart, and it must match one of the prefixes it strips.
                    metadata.MetaData = gridProvider + "//SV//";
                    metadata.MetaData = metadata.MetaData + Compress(activeGrid.XML);
                    SVRC.ISVGridDimension[] allDims = activeGrid.GetDimensions(GRID_DIMENSION_TYPE.GRID_ANY_DIM);
                    SVRC.ISVGridDimension[] pageDims = activeGrid.GetDimensions(GRID_DIMENSION_TYPE.GRID_PAGE_DIM);
                    SVRC.ISVGridDimension[] povDims = activeGrid.GetDimensions(GRID_DIMENSION_TYPE.GRID_POV_DIM);
                    SVRC.ISVGridDimension[] rowDims = activeGrid.GetDimensions(GRID_DIMENSION_TYPE.GRID_ROW_DIM);
                    SVRC.ISVGridDimension[] colDims = activeGrid.GetDimensions(GRID_DIMENSION_TYPE.GRID_COL_DIM);
                    metadata.ColDims = new GridDimensionInfo[colDims.Length];
                    metadata.RowDims = new GridDimensionInfo[rowDims.Length];
                    // Page and POV dimensions share PovDims. Povs runs parallel to allDims, one
                    // entry per dimension.
                    metadata.PovDims = new GridDimensionInfo[pageDims.Length + povDims.Length];
                    metadata.Povs = new DimensionInfo[allDims.Length];

                    // Separate counters fill PovDims, RowDims and ColDims in the order the
                    // dimensions appear in allDims.
                    int jpov = 0;
                    int jrow = 0;
                    int jcol = 0;

                    for (int i = 0; i < allDims.Count(); i++)
                    {
                        SVRC.ISVGridDimension oDim = allDims[i];
                        string dimtype = oDim.type.ToString().Substring(0, 3);
                        // The record type is chosen from the type prefix, so the casts below match
                        // the branch taken; ad hoc grids get the ad hoc POV type.
                        metadata.Povs[i] = GetDimInfoInstance(dimtype, !activeGrid.IsForm);
                        metadata.Povs[i].name = oDim.Name;
                        metadata.Povs[i].id = oDim.ID;

                        if (dimtype == "POV")
                        {
                            metadata.PovDims[jpov] = new GridDimensionInfo();
                            GridDimensionInfo oPOVInfo = metadata.PovDims[jpov++];
                            var oDimPOV = (SVRC.ISVGridPOVDimension)oDim;
                            var POVDimInfo = (POVDimInfo)metadata.Povs[i];
                            AddPOVDimInfo(ref oDimPOV, ref POVDimInfo, ref oPOVInfo);

                            // For ad hoc grids the POV entry also carries the member list read by
                            // GetLocalPOV, when one exists for that dimension.
                            if (!activeGrid.IsForm && metadata.localPOV.ContainsKey(POVDimInfo.name))
                            {
                                ((POVDimInfoAdhoc)POVDimInfo).displayMembers = metadata.localPOV[POVDimInfo.name];
                            }
                        }
                        else if (dimtype == "PAG")
                        {
                            // Page dimensions go into PovDims next to POV dimensions, so
                            // WritePOVXML writes both.
                            metadata.PovDims[jpov] = new GridDimensionInfo();
                            GridDimensionInfo oPOVInfo = metadata.PovDims[jpov++];
                            var oDimPage = (SVRC.ISVGridPageDimension)oDim;
                            var PageDimInfo = (PageDimInfo)metadata.Povs[i];
                            AddPageDimInfo(ref oDimPage, ref PageDimInfo, ref oPOVInfo, ref pagemap);
                        }
                        else if (dimtype == "USE")
                        {
                            // User variables appear only in Povs, not in PovDims, RowDims or
                            // ColDims.
                            metadata.Povs[i].hidden = "0";
                            metadata.Povs[i].dimType = "UV";
                            metadata.Povs[i].display = ((SVRC.ISVGridUVDimension)oDim).UVDisplayName;
                            ((UVDimInfo)metadata.Povs[i]).userVar = ((SVRC.ISVGridUVDimension)oDim).UserVar;
                            ((UVDimInfo)metadata.Povs[i]).userVarName = ((SVRC.ISVGridUVDimension)oDim).UVName;
                        }
                        else
                        {
                            // Any prefix other than POV, PAG or USE is handled here; "ROW" goes to
                            // RowDims and everything else goes to ColDims.
                            if (dimtype == "ROW")
                                metadata.RowDims[jrow] = new GridDimensionInfo();
                            else
                                metadata.ColDims[jcol] = new GridDimensionInfo();

                            GridDimensionInfo oRCInfo = (dimtype == "ROW" ? metadata.RowDims[jrow++] : metadata.ColDims[jcol++]);
                            var oDimRC = (SVRC.ISVGridDimension)oDim;
                            var RCDimInfo = (RowColDimInfo)metadata.Povs[i];
                            AddRowColDimInfo(ref oDimRC, ref RCDimInfo, ref oRCInfo);
                        }


                    }

                    // The data values are one '|'-separated list in row-major order. For example,
                    // with cols=3 the item at k=7 goes to row 2, column 1. Each row is allocated
                    // when its column index is 0. The grid sits under the response root (e.g.
                    // res_ExecuteGrid), where ParseJsonMetadata reads it back.
                    var gridrange = xmlDoc.SelectSingleNode(@"/*/grid/slices/slice/data/range/vals");
                    var gridslice = xmlDoc.SelectSingleNode(@"/*/grid/slices/slice");

                    if (gridrange != null)
                    {
                        // The cols and rows attributes size the jagged array. A row that gets no
                        // values stays null.
                        int width = Convert.ToInt32(gridslice.Attributes["cols"].InnerText);
                        int height = Convert.ToInt32(gridslice.Attributes["rows"].InnerText);
                        string[] beforeData = gridrange.InnerText.Split('|');
                        metadata.Grid = new string[height][];

                        for (int k = 0; k < beforeData.Count(); k++)
                        {
                            int i = k / width;
                            int j = k % width;

                            if (j == 0)
                                metadata.Grid[i] = new string[width];

                            metadata.Grid[i][j] = beforeData[k];
                        }
                    }
                }

            }

            // Null here means no active sheet or no grid; WriteMetadata then adds no part.
            return metadata;
        }
    }
}
