using System;
using System.IO;
using System.Security;
using System.Xml;
using System.Text;

namespace PELMELIO.Common
	{
    /// <summary>
    /// Class for project PELMELIO UnitTest. It predefines custom data for GenerateUnitTest
    /// </summary>
    public static class UnitTestCreator
    {
        /// <summary>
        /// The view and connection files are resolved under the PELMELIOUnitTest folder; the symbol
        /// file is read from the TelraLin folder instead.
        /// </summary>
        internal const string UNIT_TEST_VIEW_XML = "View.xml";
        internal const string UNIT_TEST_CONNECTION_XML = "Connection.xml";
        internal const string UNIT_TEST_SYMBOL_FILE = "UTSymbol.xml";

        /// <summary>
        /// These flags start false, and only UpdateUTSymbolStatus sets them, always to true.
        /// Nothing in this class resets them.
        /// </summary>
        internal static bool bAddTestCase = false;
        internal static bool bCreateMetadataXML = false;
        internal static bool bVBASupportForUT = false;
        /// <summary>
        /// Set after the first connection context is written, so Connection.xml is updated at most
        /// once per process and later contexts are ignored.
        /// </summary>
        static bool bSetConnectionContext = false;

        /// <summary>
        /// Read from the UTSymbol in order to see if PELMELIO export Metadata XML
        /// </summary>
        internal static void UpdateUTSymbolStatus()
        {
            string fileName = GetPELMELIOFolderPath() + "\\TelraLin\\" + UNIT_TEST_SYMBOL_FILE;
            XmlDocument UTdoc = new XmlDocument();
            // A null resolver stops the loader from fetching external DTDs or entities that the
            // file refers to.
            UTdoc.XmlResolver = null;
            
            // When the symbol file is absent, both flags keep their current values.
            if (File.Exists(fileName))
            {
                UTdoc.Load(fileName);

                // Only the exact lowercase text "true" turns a flag on; "True" or " true" leave it
                // unchanged. Once the file exists, both tags must be present in it.
                if (UTdoc.GetElementsByTagName("AddTestCase").Item(0).InnerText.Equals("true"))
                {
                    bAddTestCase = true;
                }
                if (UTdoc.GetElementsByTagName("CreateMetadataXML").Item(0).InnerText.Equals("true"))
                {
                    bCreateMetadataXML = true;
                }
            }
        }
               
        /// <summary>
        /// Get path of current project TelraLin
        /// </summary>
        private static string GetPELMELIOFolderPath()
        {
            // Returns the folder three levels above the one holding the calling assembly. For
            // example, C:\src\Root\A\B\C\x.dll gives C:\src\Root.
            return Directory.GetParent(System.Reflection.Assembly.GetCallingAssembly().Location).Parent.Parent.Parent.FullName;
        }

        /// <summary>
        /// Get expected result outpath folder name "--.\TelraLin\..\Expected Test Results\--"
        /// </summary>
        /// <returns></returns>
        private static string GetOutPath()
        {
            // The @ before the call only prefixes an identifier. It does not make the following
            // literals verbatim, so their backslashes stay escaped.
            return @GetPELMELIOFolderPath() + "\\PELMELIOUnitTest\\Expected Test Results\\";
        }

        /// <summary>
        /// Get Custom Data path folder name "--.\TelraLin\..\Custom Data\--"
        /// </summary>
        private static string GetCustomDataPath()
        {
            return @GetPELMELIOFolderPath() + "\\PELMELIOUnitTest\\Custom Data\\";
        }

		/// <summary>
		/// It generates a default set of custom data in the custom data folder
		/// "View.xml" is in the folder specified by unittestfolder attribute in the macro
		/// </summary>
		public static void GenerateUnitTest(QueryConnection qc, CubeWalkerHelperOption option, string[] dataTable, string[] dataChartInfo = null, String strFileName = UNIT_TEST_VIEW_XML)
        {
            // Passes null custom data, so no CustomData element is written.
            GenerateUnitTest(qc, option, dataTable, dataChartInfo, null, strFileName);
        }

        /// <summary>
        /// It generates a default set of custom data in the custom data folder
        /// "View.xml" is in the folder specified by unittestfolder attribute in the macro
        /// </summary>
        public static void GenerateUnitTest(QueryConnection qc, CubeWalkerHelperOption option, string[] dataTable, string[] dataChartInfo, System.Collections.Generic.List<string> customdata, String strFileName)
        {
			// Metadata export without test-case mode writes only the expected-result files and
			// leaves View.xml and Connection.xml untouched.
			if (bCreateMetadataXML && !bAddTestCase)
			{
                ExpectedTableFile(qc, option, dataTable);
                if ((dataChartInfo != null) && (dataChartInfo.Length > 0))
                {
                    ExpectedChartInfoFile(qc, option, dataChartInfo);
				}
				return;
			}

            // Exceptions thrown below are caught and not rethrown. View.xml is saved only if every
            // step before the save succeeds, though files written earlier remain.
            try
            {
                // Null and empty contexts are both skipped and leave the flag unset, so a later
                // call with a real context can still write it.
                if (!bSetConnectionContext && (qc.ConnectionContext != null) && !qc.ConnectionContext.Equals(String.Empty))
                {
                    UpdateConnectionXML(qc.ConnectionContext);
                    bSetConnectionContext = true;
                } 

                if ((dataChartInfo != null) && (dataChartInfo.Length > 0))
                {
                    ExpectedChartInfoFile(qc, option, dataChartInfo);
                }

                string fileName = GetPELMELIOFolderPath() + "\\PELMELIOUnitTest\\" + strFileName;
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                // View.xml is not created here. It must already exist and have a root element to
                // append to.
                doc.Load(fileName);
                // Each call appends a new Analysis entry, so generating the same view twice
                // records it twice.
                XmlNode xmlQuery = doc.DocumentElement.AppendChild(doc.CreateElement("Analysis"));
                xmlQuery.Attributes.Append(doc.CreateAttribute("Path")).InnerText = qc.ReportPath;
                XmlNode xmlViewTest = xmlQuery.AppendChild(doc.CreateElement("ViewTest"));
                xmlViewTest.Attributes.Append(doc.CreateAttribute("AddHeader")).InnerText = EnumUtils.GetBooleanString(option.AddRowHeader);
                xmlViewTest.Attributes.Append(doc.CreateAttribute("Refresh")).InnerText = EnumUtils.GetBooleanString(option.IsRefresh);
                // Only a true IsPPt records PowerPoint; any other value records Excel.
                xmlViewTest.AppendChild(doc.CreateElement("ApplicationType")).InnerText = option.IsPPt == true ? "PowerPoint" : "Excel";
                xmlViewTest.AppendChild(doc.CreateElement("Name")).InnerText = qc.ViewName;
                xmlViewTest.AppendChild(doc.CreateElement("Type")).InnerText = qc.VwType.ToString();
                xmlViewTest.AppendChild(doc.CreateElement("RenderFormat")).InnerText = qc.RenderFormat.ToString();
                xmlViewTest.AppendChild(doc.CreateElement("ImportSource")).InnerText = qc.ImportSource.ToString();

                // Custom data files are written before the element is added, and an empty result
                // leaves the element out.
                string customFile = CustomDataFile(qc, option, customdata);
                if (!string.IsNullOrEmpty(customFile))
                    xmlViewTest.AppendChild(doc.CreateElement("CustomData")).InnerText = customFile;

                if (qc.ViewStructure.Prompts != null)
                {
                    foreach (SVPrompt prompt in qc.ViewStructure.Prompts)
                    {
                        // One Prompts element is written per prompt, empty when the prompt has no
                        // persisted values, so the element count matches the prompt count.
                        XmlElement q_xmlPrompts = doc.CreateElement("Prompts");
                        if (prompt.PersistedPromptValuePairList != null)
                        {
                            XmlElement q_xmlPrompt = doc.CreateElement("Prompt");
                            foreach (SVPrompt.PromptValuePair value in prompt.PersistedPromptValuePairList)
                            {
                                // Escape already turns markup characters into entities, and
                                // InnerText escapes them again on save. So "A&B" is stored as
                                // A&amp;amp;B and reads back as the text A&amp;B.
                                q_xmlPrompt.AppendChild(doc.CreateElement("value")).InnerText = SecurityElement.Escape(value.DisplayValue);
                            }
                            q_xmlPrompts.AppendChild(q_xmlPrompt);
                        }
                        xmlViewTest.AppendChild(q_xmlPrompts);
                    }
                }

                if (qc.PagesSelection != null)
                {
                    XmlElement q_xmlPageSelection = doc.CreateElement("PageSelection");
                    StringBuilder pageBuilder = new StringBuilder();
                    foreach (SVPagePrompt pPage in qc.PagesSelection)
                    {
                        pageBuilder.Append(pPage.Serialize());
                    }
                    // InnerXml parses the joined fragments as markup rather than text. They must
                    // form well-formed XML, or the assignment throws and nothing is saved.
                    q_xmlPageSelection.InnerXml = pageBuilder.ToString();
                    xmlViewTest.AppendChild(q_xmlPageSelection);
                }
    
                // ExpectedTableFile writes one file per table entry and returns their names joined
                // by commas.
                xmlViewTest.AppendChild(doc.CreateElement("ExpectedTableFiles")).InnerText = ExpectedTableFile(qc, option, dataTable);
                if ((dataChartInfo != null) && (dataChartInfo.Length > 0))
                { 
                    xmlViewTest.AppendChild(doc.CreateElement("ExpectedChartInfoFile")).InnerText = ExpectedChartInfoFile(qc,  option, dataChartInfo);
                }
                doc.Save(fileName);
            }
            catch (Exception)
            {

            }
        }


        

        /// <summary>
        /// Generate unittest file name prefix since there may be duplicated view name within a report.
        /// We need the catalog path and view name to specify a view uniquely.
        /// For example: Lesson_A String Chart	
        /// </summary>
        /// <param name="qc"></param>
        /// <returns></returns>
        public static string GetCataLogFileNamePrefix(QueryConnection qc)
        {
        	// Only catalog imports get a prefix. Other sources return an empty string, and callers
        	// fall back to the query ID.
        	string filePrefix = string.Empty;
            if (qc.ImportSource == ViewImportSource.Catalog)
            {
				// Only '/' is replaced. For example, path /shared/Sales/Q1 and view Chart give
				// _shared_Sales_Q1_Chart.
				filePrefix = qc.ReportPath.Replace('/', '_');
				filePrefix = filePrefix + "_" + qc.ViewName;
			}
			return filePrefix;
        }
        
		/// <summary>
        /// It generates customdata xml file name list as unittest input
        /// </summary>
        /// <param name="qc"></param>
        /// <param name="option"></param>
        /// <param name="CustomData"></param>
        public static string CustomDataFile(QueryConnection qc, CubeWalkerHelperOption option, System.Collections.Generic.List<string> CustomData)
        {
        	// A null or empty list returns an empty string.
        	string retcustomdatafiles = string.Empty;
            if (CustomData != null)
            {
                string filePrefix = GetCataLogFileNamePrefix(qc);
                
                 //Create Custom Data
                string customDataPath = GetCustomDataPath();
                if (!Directory.Exists(customDataPath))
                {
                    Directory.CreateDirectory(customDataPath);
                }

                for (int i = 0; i < CustomData.Count; i++)
                {
                    // Names are the prefix plus the index, e.g. _shared_Sales_Q1_Chart0.xml. With
                    // an empty prefix they are 0.xml, 1.xml and so on.
                    string customdatafile = filePrefix;
                    customdatafile += i.ToString();
                    customdatafile += ".xml";
                    // StreamWriter overwrites any existing file of the same name.
                    using (StreamWriter fileout = new StreamWriter(customDataPath + customdatafile)) { fileout.Write(CustomData[i]); fileout.Close(); }
                    retcustomdatafiles += customdatafile;
                    // Commas go only between names, so the result has no trailing comma.
                    if (i< CustomData.Count -1 )
                    {
                    	retcustomdatafiles += ",";
                    }
                }
            }
            
            return retcustomdatafiles;
        }


        /// <summary>
        /// It generates one view xml file name pair as unittest input
        /// Output is "xxx.xml,xxxx.xml"
        /// </summary>
        public static string ExpectedTableFile(QueryConnection qc, CubeWalkerHelperOption option, string[] dataTable)
        {
            string filePrefix = GetCataLogFileNamePrefix(qc);
            string unittestfolder = GetOutPath();
            string retexpectedfiles = string.Empty;
            //Fill the Expected Test Results
            for (int i = 0; i < dataTable.Length; i++)
            {
            	//Use query id since there may be duplicated view names
                string outFileName = qc.ID;
                // When present, a catalog prefix takes the place of the query ID.
                if (!string.IsNullOrEmpty(filePrefix))
                {
                    outFileName = filePrefix;
                }
            	// The suffix order is fixed: Table, Refresh, Page, PowerPoint, render format,
            	// index. A refreshed, paged PowerPoint ExcelPivot view with prefix
            	// _shared_Sales_Q1_Chart gives
            	// _shared_Sales_Q1_ChartTableRefreshPagePowerPointExcelPivot0.xml. Changing the
            	// order renames every file.
            	outFileName += "Table";
                outFileName += option.IsRefresh ? "Refresh" : ""; 
                outFileName += (qc.PagesSelection != null && qc.PagesSelection.Count > 0) ? "Page" : "";
                outFileName += (option.IsPPt == true) ? "PowerPoint" : "";
                // Only ExcelPivot and ExcelTable add a suffix, so all other formats map to the
                // same name.
                outFileName += (option.RenderFormat == RenderFormat.ExcelPivot || option.RenderFormat == RenderFormat.ExcelTable) ? EnumUtils.ConvertToText(option.RenderFormat) : "";
                outFileName += i.ToString();
                outFileName += ".xml";
                
                // Unlike the custom data folder, the output folder is not created here and must
                // already exist.
                using (StreamWriter fileout = new StreamWriter(unittestfolder + outFileName)) { fileout.Write(dataTable[i]); fileout.Close(); }
                retexpectedfiles = retexpectedfiles + outFileName + ",";
            }

            // Drops the comma added after the last name.
            retexpectedfiles = retexpectedfiles.Remove(retexpectedfiles.Length - 1);
            return retexpectedfiles;
        }

        /// <summary>
        /// It generates one view xml file name pair as unittest input
        /// Output is "xxx.xml,xxxx.xml"
        /// </summary>
        public static string ExpectedChartInfoFile(QueryConnection qc, CubeWalkerHelperOption option, string[] dataChartInfo)
        {
            string retExpectedFiles = String.Empty;
            string filePrefix = GetCataLogFileNamePrefix(qc);
            string unittestfolder = GetOutPath();
            // A null array returns an empty string.
            if (dataChartInfo != null)
            {
                for (int i = 0; i < dataChartInfo.Length; i++)
                {
                	//Use query id since there may be duplicated view names
                    string outFileName = qc.ID;
                    if (!string.IsNullOrEmpty(filePrefix))
                    {
                        outFileName = filePrefix;
                    }
                    // Chart names carry only the Refresh suffix, so the page, PowerPoint and
                    // render-format variants of one view share a chart file name.
                    outFileName += "ChartInfo";
                    outFileName += option.IsRefresh ? "Refresh" : "";
                    outFileName += i.ToString();
                    outFileName += ".xml";

                    using (StreamWriter fileout = new StreamWriter(unittestfolder + outFileName)) { fileout.Write(dataChartInfo[i]); fileout.Close(); }
                    retExpectedFiles = retExpectedFiles + outFileName + ",";
                }
                retExpectedFiles = retExpectedFiles.Remove(retExpectedFiles.Length - 1);
            }
            
            return retExpectedFiles;
        }


        /// <summary>
        /// Append the connection Context to Connection.xml
        /// Is called share View.xml file between tests case.
        /// </summary>
        public static void UpdateConnectionXML(String ConnectionContext)
        {
            // Overwrites the text of the first Server element. The file and that element must
            // already exist.
            string fileName = GetPELMELIOFolderPath() + "\\PELMELIOUnitTest\\" + UNIT_TEST_CONNECTION_XML;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(fileName);
            XmlNode xmlServer = doc.GetElementsByTagName("Server").Item(0);
            xmlServer.InnerText = ConnectionContext;
            doc.Save(fileName);
        }
    }
		
	}
