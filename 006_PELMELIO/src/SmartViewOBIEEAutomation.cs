/*
 * Exposes Smart View OBIEE operations to COM callers such as Excel macros, under the ProgId
 * declared on the class, by turning each call into requests on the connection's PELMELIO service
 * manager, the render helpers and the Smart View office object. Most methods take a connection
 * context or a Smart View object ID and resolve it to catalog metadata or to an ISVObject before
 * doing their work. Most of them report the outcome as a bool or null rather than throwing. The
 * static PELMELIOExtension.Interactive flag is shared state: many entry points set it false for
 * the duration of the call and back to true in a finally block. Objects are found by
 * GetSVObjectWithID, and their connection details are rebuilt from CustomData as a
 * QueryConnection. AutoInsertViews and CompareOutput form a test path: the first re-inserts the
 * views of the active Office document into a new one, and the second compares two saved workbooks
 * through Open XML.
 */
using System;
using Oracle.SmartView.Interop.SVRC;
using System.Windows.Forms;
using PELMELIO.BIPlusObjects;
using PELMELIO.Common;
using PELMELIO.Utils;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;

namespace PELMELIO
{
    // Explicit support of Excel Macros.
    [ComVisible(true), ProgId("OBIEE.JBIPSCOMAccessor"), Guid("CE3B1569-C02A-4252-A89E-DD07BC42FECE")]
    public class SmartViewOBIEEAutomation : IBIReport3, ISVOBIEEVBA
    {
        public bool CopyView(string objID)
        {
            return false;
        }


        /// <summary>
        /// Deletes the Smart View object named by objID, or the first selected object when objID is
        /// null or empty. Returns false when no object is found or when it does not implement
        /// ISVObject2, the interface that exposes Delete. Exceptions from the lookup or from Delete
        /// are not caught here.
        /// </summary>
        public bool DeleteView(string objID)
        {
            ISVObject svObj = GetSVObjectWithID(objID);
            if (svObj == null)
                return false;

            ISVObject2 svObj2 = svObj as ISVObject2;
            if (svObj2 == null)
                return false;
            svObj2.Delete();
            return true;
        }

        /// <summary>
        /// Builds the common property list shown for catalog items, in a fixed order: name,
        /// description, location, owner, created by, last modified by, then creation, modification
        /// and last-access times. Callers may append further entries, so the array they return
        /// always starts with these nine.
        /// </summary>
        private ArrayList ExtractMetadataObjProperties(
            oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn mdDefn,
            string sourcePath,
            string description,
            string itemName,
            oracle.bi.ui.cs.svs.metadata.MetadataObjProperties properties)
        {
            ArrayList list = new ArrayList
            {
                new SVReportProperty()
                {
                    Name = Properties.Resources.STR_PELMELIO_PROPERTIES_NAME,
                    value = itemName
                },

                new SVReportProperty()
                {
                    Name = Properties.Resources.STR_PELMELIO_PROPERTIES_DESCR,
                    value = description
                },

                new SVReportProperty()
                {
                    Name = Properties.Resources.STR_PELMELIO_PROPERTIES_LOCATION,
                    value = sourcePath
                },

                new SVReportProperty()
                {
                    Name = Properties.Resources.STR_PELMELIO_OWNER_PROP,
                    value = properties.Owner.DisplayName
                }
            };

            // Created by property
            SVReportProperty prop = new SVReportProperty();
            // Created-by defaults to an empty string so the entry is present even for items whose
            // Creator is null.
            prop.Name = Properties.Resources.STR_PELMELIO_CREATED_BY_PROP;
            prop.value = string.Empty;

            if (properties.Creator != null)
                prop.value = properties.Creator.DisplayName;
            list.Add(prop);

            // Last modified by property
            list.Add(new SVReportProperty()
            {
                Name = Properties.Resources.STR_PELMELIO_LASTMODIFIED_BY_PROP,
                value = properties.LastModifier.Name
            });
            // Creation Time property
            list.Add(new SVReportProperty()
            {
                Name = Properties.Resources.STR_PELMELIO_CREATED_TIME_PROP,
                value = properties.CreatedTime.ToString()
            });
            // Last Modification Time property
            list.Add(new SVReportProperty()
            {
                Name = Properties.Resources.STR_PELMELIO_LASTMOD_TIME_PROP,
                value = properties.LastModifiedTime.ToString()
            });

            // Last Access Time Time property
            list.Add(new SVReportProperty()
            {
                Name = Properties.Resources.STR_PELMELIO_LASTACCESSED_TIME_PROP,
                value = properties.LastAccessedTime.ToString()
            });

            return list;
        }

        /// <summary>
        /// Returns the catalog properties of the analysis analysisName inside folder sourcePath, or
        /// null when the item is not a report definition or when any step throws. The path is
        /// joined with exactly one slash: "/shared/Sales" plus "Revenue" gives
        /// "/shared/Sales/Revenue", and "/shared/Sales/" gives the same result.
        /// </summary>
        public SVReportProperty[] AnalysisProperties(string connectionContext, string sourcePath, string analysisName)
        {
            try
            {
                // Interactive is cleared for the whole call and restored in the finally block,
                // whichever return path is taken.
                PELMELIOExtension.Interactive = false;
                if (!sourcePath.EndsWith("/"))
                    sourcePath += "/";

                sourcePath += analysisName;
                oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts opts = new oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts();
                var mdDefn = PELMELIOExtension.Provider.GetPELMELIOServiceManager(connectionContext, true).GetMetadataObjDefn(sourcePath, opts,false);

                if (mdDefn is oracle.bi.ui.cs.svs.metadata.ReportDefn)
                {
                    oracle.bi.ui.cs.svs.metadata.ReportDefn rpDefn = mdDefn as oracle.bi.ui.cs.svs.metadata.ReportDefn;

                    oracle.bi.ui.cs.svs.metadata.MetadataObjProperties properties = rpDefn.Properties;
                    string description = rpDefn.NameDescr.Descr;
                    string itemName = rpDefn.NameDescr.DisplayName;

                    ArrayList list = ExtractMetadataObjProperties(mdDefn, sourcePath,
                            description, itemName, properties);

                    SVReportProperty svprop;
                    // Each string from the filter/view generator becomes its own property entry,
                    // appended after the common properties and all sharing the same resource name;
                    // a null result adds nothing.
                    string[] arrFilterViewDisplayStrings = CConnectionTree.GenerateFiltersViewDisplayString(PELMELIOExtension.Provider.GetPELMELIOServiceManager(connectionContext, true), mdDefn, sourcePath);
                    if (arrFilterViewDisplayStrings != null)
                    {
                        foreach (string m_s in arrFilterViewDisplayStrings)
                        {
                            svprop = new SVReportProperty();
                            svprop.Name = Properties.Resources.STR_PELMELIO_PROPERTIES_FILTERSVIEWPROP;
                            svprop.value = m_s;
                            list.Add(svprop);
                        }
                    }

                    return (SVReportProperty[])list.ToArray(typeof(SVReportProperty));
                }
                // A non-report item at the path, such as a folder, yields null rather than an
                // empty array.
                return null;
            }
            catch (Exception )
            {
            }
            finally
            {
                PELMELIOExtension.Interactive = true;
            }
            return null;
        }

       /// <summary>
       /// Folder counterpart of AnalysisProperties. sourcePath is used as given, with no name
       /// appended, and only a FolderDefn yields a result; anything else, or an exception, returns
       /// null. The returned array holds just the common properties from
       /// ExtractMetadataObjProperties.
       /// </summary>
       public SVReportProperty[] DirProperties(string connectionContext, string sourcePath)
        {
            try
            {
                PELMELIOExtension.Interactive = false;
                oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts opts = new oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts();

                oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn mdDefn
                    = PELMELIOExtension.Provider.GetPELMELIOServiceManager(connectionContext, true).GetMetadataObjDefn(sourcePath, opts,false);
                if (mdDefn is oracle.bi.ui.cs.svs.metadata.FolderDefn)
                {
                    oracle.bi.ui.cs.svs.metadata.FolderDefn fDefn =
                        mdDefn as oracle.bi.ui.cs.svs.metadata.FolderDefn;
                    oracle.bi.ui.cs.svs.metadata.MetadataObjProperties properties = fDefn.Properties;
                    string description = fDefn.NameDescr.Descr;
                    string itemName = fDefn.NameDescr.DisplayName;
                    ArrayList list = ExtractMetadataObjProperties(mdDefn, sourcePath,
                            description, itemName, properties);
                    return (SVReportProperty[])list.ToArray(typeof(SVReportProperty));
                }
            }
            catch (Exception )
            {
            }
            finally
            {
                PELMELIOExtension.Interactive = true;
            }
            return null;
        }

        /// <summary>
        /// Maps the COM render-format enum onto the internal RenderFormat. SV_RF_PDF maps to Image,
        /// and any value without a case maps to RenderFormat.Default. GetSVReportRenderFormat
        /// performs the reverse mapping for the same four formats.
        /// </summary>
        internal static RenderFormat ConvertSVReportRenderFormat(SVREPORT_RENDER_FORMAT renderFormat)
        {
            RenderFormat RenderingType = RenderFormat.Default;
            switch (renderFormat)
            {
                case SVREPORT_RENDER_FORMAT.SV_RF_EXCEL_PIVOT:
                    RenderingType = RenderFormat.ExcelPivot;
                    break;
                case SVREPORT_RENDER_FORMAT.SV_RF_EXCEL_TABLE:
                    RenderingType = RenderFormat.ExcelTable;
                    break;
                case SVREPORT_RENDER_FORMAT.SV_RF_PDF:
                    RenderingType = RenderFormat.Image;
                    break;
                case SVREPORT_RENDER_FORMAT.SV_RF_EXCEL_CHART:
                    RenderingType = RenderFormat.ExcelChart;
                    break;
                default:
                    RenderingType = RenderFormat.Default;
                    break;
            }
            return RenderingType;
        }

        /// <summary>
        /// Inserts a catalog item into the active document. The item at sourcePath is classified
        /// first: a dashboard page is inserted whole, while a report needs viewName and is split
        /// into compound or single view by a second lookup. Any exception yields false.
        /// </summary>
        public bool InsertView(string connectionContext, string sourcePath, string viewName,
            ref BIReportPrompt[] prompts, SVREPORT_RENDER_FORMAT format,
            SVREPORT_COMPOUND_VIEW_INSERT_OPTION insertOption)
        {
            PELMELIOExtension.Interactive = false;
            try
            {
                // Only SV_CVIO_GROUP_SUBVIEWS keeps bInsertSubView false. Every other option,
                // including SV_CVIO_ITERATE_OVER_SUBVIEWS, sets it true, and the flag is passed to
                // the dashboard and compound-view inserts.
                bool bInsertSubView = false;
                if (SVREPORT_COMPOUND_VIEW_INSERT_OPTION.SV_CVIO_GROUP_SUBVIEWS != insertOption)
                    bInsertSubView = true;

                PELMELIOServiceManager serviceManager = PELMELIOExtension.Provider.GetPELMELIOServiceManager(connectionContext, true);
                oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn objDefn 
                    = serviceManager.GetMetadataObjDefn(sourcePath, null,true);

                if (objDefn is oracle.bi.ui.cs.svs.metadata.dashboard.DashboardPageDefn)
                {
                    // A dashboard page is inserted from its path alone; viewName, prompts and
                    // format are not used on this path.
                    RenderHelper.InsertDashboardPage(serviceManager, sourcePath, bInsertSubView);
                    return true;
                }

                if(objDefn is oracle.bi.ui.cs.svs.metadata.ReportDefn && viewName != null)
                {
                    // This overload takes the view name and resolves the named view inside the
                    // report, so the view's type decides between the compound and single paths.
                    oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn subviewDefn
                        = serviceManager.GetMetadataObjDefn(sourcePath, viewName, null, true);

                    if (subviewDefn is oracle.bi.ui.cs.svs.metadata.CompoundViewDefn)
                    {
                        RenderHelper.InsertCompoundView(serviceManager, sourcePath,
                            viewName, prompts, bInsertSubView);
                        return true;
                    }
                    else
                    {
                        // Only the single-view path uses format, converted to the internal
                        // RenderFormat; prompts are passed on in both report paths.
                        RenderHelper.InsertSingleView(serviceManager, sourcePath,
                            viewName, prompts, ConvertSVReportRenderFormat(format));
                        return true;
                    }
                }
            }
            catch(Exception )
            {
                return false;
            }
            finally
            {
                // Interactive was cleared before the try, so this restore also covers the
                // exception path.
                PELMELIOExtension.Interactive = true;
            }

            return true;
        }

        /// <summary>
        /// Variant of InsertView for internal callers that need the inserted objects. It handles
        /// only single views of a report and returns what RenderHelper.InsertSingleView returns.
        /// Dashboard pages, compound views, a null viewName, non-report items and exceptions all
        /// give null. AutoInsertViews uses the returned object to copy position and size onto it.
        /// </summary>
        internal  ISVObject[] InsertSingleViewInternal(string connectionContext, string sourcePath, 
            string viewName,
            ref BIReportPrompt[]  prompts, 
            SVREPORT_RENDER_FORMAT format,
            SVREPORT_COMPOUND_VIEW_INSERT_OPTION insertOption)
        {
            PELMELIOExtension.Interactive = false;
            try
            {
                PELMELIOServiceManager serviceManager = PELMELIOExtension.Provider.GetPELMELIOServiceManager(connectionContext, true);
                oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn objDefn
                    = serviceManager.GetMetadataObjDefn(sourcePath, null, true);

                if (objDefn is oracle.bi.ui.cs.svs.metadata.dashboard.DashboardPageDefn)
                {
                    // Not supporting Dashboard Pages
                    return null;
                }

                if (objDefn is oracle.bi.ui.cs.svs.metadata.ReportDefn && viewName != null)
                {
                    oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn subviewDefn
                        = serviceManager.GetMetadataObjDefn(sourcePath, viewName, null, true);

                    if (subviewDefn is oracle.bi.ui.cs.svs.metadata.CompoundViewDefn)
                    {
                        //Only support single view insert in this function.
                        return null;
                    }
                    else
                    {
                        return RenderHelper.InsertSingleView(serviceManager, sourcePath,
                            viewName, prompts, ConvertSVReportRenderFormat(format));
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                PELMELIOExtension.Interactive = true;
            }
            return null;
        }

        /// <summary>
        /// Pastes the copied view onto the given page through the ribbon handler's paste command,
        /// returning false if that throws. The activation helper is obtained before the try, so the
        /// finally block can call RestoreActivePage on it whenever one was returned.
        /// </summary>
        public bool PasteView(object page)
        {
            Utility.PageActivationHelper activationHelper = Utility.GetPageActivationHelper(page, true);
            try
            {
                PELMELIOExtension.PELMELIORibbonHandler.DoPasteView();
                return true;
            }
            catch (Exception )
            {
            }
            finally
            {
                if (activationHelper != null)
                {
                    activationHelper.RestoreActivePage();
                }
            }
            return false;
        }

        /// <summary>
        /// Resolves a Smart View object through a new SVConnOfficeClass instance. A null or empty
        /// objID means the current selection: the first selected object is returned, or null when
        /// nothing is selected. Any other ID is looked up with get_SVObject, using null as the
        /// first argument.
        /// </summary>
        private ISVObject GetSVObjectWithID(string objID)
        {
            ISVConnOffice4 svConnOfficeClass = new SVConnOfficeClass() as ISVConnOffice4;
            ISVObject obj = null;
            if (objID == null || objID == "")
            {
                ISVObject[] svObjectArray = svConnOfficeClass.SelectedSVObjects;
                if (svObjectArray != null && svObjectArray.Length > 0)
                {
                    obj = svObjectArray[0];
                }
            }
            else
                obj = svConnOfficeClass.get_SVObject(null, objID);

            return obj;

        }

        /// <summary>
        /// Opens prompt editing for the object, choosing the service manager from the connection
        /// context held in the object's CustomData. Returns false when the object is not found or
        /// when any step throws.
        /// </summary>
        public bool EditPrompts(string objID, ref BIReportPrompt[] prompt)
        {
            try
            {
                PELMELIOExtension.Interactive = false;
                ISVObject svObj = GetSVObjectWithID(objID);
                if (svObj == null)
                    return false;

                // CustomData is parsed into a QueryConnection. Here and in the other per-object
                // methods, this is how the object's connection context, report path and view name
                // are recovered.
                PELMELIO.Common.QueryConnection QConn = (PELMELIO.Common.QueryConnection)new PELMELIO.Common.QueryConnection(svObj.CustomData);
                Utility.DoEditPrompt(
                    PELMELIOExtension.Provider.GetPELMELIOServiceManager(QConn.ConnectionContext, true), svObj, prompt);
                return true;

            }
            catch (Exception )
            {
            }
            finally
            {
                PELMELIOExtension.Interactive = true;
            }
            return false;
        }

        /// <summary>
        /// Page-prompt counterpart of EditPrompts: it passes pages to Utility.DoEditPagePrompt and
        /// follows the same lookup and false-on-failure rules.
        /// </summary>
        public bool EditPagePrompts(string objID, ref string[] pages)
        {
            PELMELIOExtension.Interactive = false;
            try
            {
                ISVObject svObj = GetSVObjectWithID(objID);
                if (svObj == null)
                    return false;

                PELMELIO.Common.QueryConnection QConn = (PELMELIO.Common.QueryConnection)new PELMELIO.Common.QueryConnection(svObj.CustomData);
                Utility.DoEditPagePrompt(
                    PELMELIOExtension.Provider.GetPELMELIOServiceManager(QConn.ConnectionContext, true), svObj, pages);
                return true;
            }
            catch (Exception )
            {
            }
            finally
            {
                PELMELIOExtension.Interactive = true;
            }
            return false;
        }

        /// <summary>
        /// Fills pageDims with the view's page edges and pageSelections with the current page
        /// choices. Returns false only when the object or its BI view cannot be found. Unlike the
        /// neighbouring methods, it neither catches exceptions nor touches the Interactive flag.
        /// </summary>
        public bool GetPagePrompts(string objID, ref string[] pageDims, ref string[] pageSelections)
        {
            ISVObject svObj = GetSVObjectWithID(objID);
            if (svObj == null)
                return false;

            PELMELIO.Common.QueryConnection QConn = (PELMELIO.Common.QueryConnection)new PELMELIO.Common.QueryConnection(svObj.CustomData);
            PELMELIO.Common.PELMELIOServiceManager serviceMgr = PELMELIOExtension.Provider.GetPELMELIOServiceManager(QConn.ConnectionContext, true);
            PELMELIO.BIPlusObjects.BIViewBase biView = Utility.GetBIView(serviceMgr, svObj);

            if (biView == null)
                return false;

            // biView is passed by ref, so GetPageEdges may replace the view from which the
            // persisted page selections below are read.
            pageDims = Utility.GetPageEdges(serviceMgr, ref biView);

            // Persisted selections are used when there are any; otherwise the current values come
            // from the view model's page edge.
            ArrayList lstPagePrompts = biView.PELMELIOQueryConnection.PagesSelection; 
            
            if (lstPagePrompts != null && lstPagePrompts.Count > 0)
            {
                pageSelections = new string[lstPagePrompts.Count];

                int i = 0;
                foreach (SVPagePrompt pagePrompt in lstPagePrompts)
                {
                    // Each persisted prompt contributes its display value, falling back to the key
                    // value when the display value is the empty string. The array has one slot per
                    // prompt, so index i stays aligned with prompt order.
                    if ("" != pagePrompt.PersistedPagePromptValuePair.DisplayValue)
                    {
                        pageSelections[i] = pagePrompt.PersistedPagePromptValuePair.DisplayValue;
                    }
                    else
                    {
                        pageSelections[i] = pagePrompt.PersistedPagePromptValuePair.KeyValue.ToString();
                    }
                    i++;
                }
            }
            else
            {
                // Without persisted selections, a data model descriptor is built from this
                // connection's view model and queried layer by layer on the page edge.
                oracle.bi.ui.cs.svs.datamodel.ICubeDataModelDescriptor dataModelDesc
                    = (oracle.bi.ui.cs.svs.datamodel.ICubeDataModelDescriptor)
                        oracle.bi.ui.cs.svs.datamodel.DataModelDescriptor.create((oracle.bi.ui.cs.svs.datamodel.IDataModel)serviceMgr.GetViewModel(QConn));

                int count = dataModelDesc.GetLayerCount(oracle.bi.ui.cs.svs.model.EdgeType.PAGE_EDGE);
                if (0 < count)
                {
                    pageSelections = new string[count];

                    for (int i = 0; i < count; i++)
                    {
                        // Reads the formatted value at index 0 of each page-edge layer; with two
                        // page layers, the array gets two strings, one per layer.
                        pageSelections[i] = dataModelDesc.GetValue(oracle.bi.ui.cs.svs.model.EdgeType.PAGE_EDGE, i, 0, 
                            oracle.bi.ui.cs.svs.datamodel.CellProperty.FORMATTED_VALUE).ToString();
                    }
                }
                else
                {
                    // With no page layers, the caller still gets a one-element array holding the
                    // resource message, so a true result always comes with at least one entry.
                    pageSelections = new string[1];
                    pageSelections[0] = Properties.Resources.STR_PELMELIO_NO_PAGE_PROMPTS_DEFINED;
                }
            }
            return true;
        }

        /// <summary>
        /// Forwards the menu ID to the ribbon handler's click logic, with false as its second
        /// argument, so a macro can trigger a ribbon command by its ID.
        /// </summary>
        public void InvokeMenu(string menuID)
        {
            PELMELIOExtension.PELMELIORibbonHandler.OnClick(menuID,false);
        }



        /// <summary>
        /// Rebinds the object named by objID, or the first selected object, to connectionContext
        /// through Utility.SetSVObjeConnection. Any exception yields false.
        /// </summary>
        public bool SetViewConnection(string objID, string connectionContext)
        {
            PELMELIOExtension.Interactive = false;
            try
            {
                
                ISVObject svObj = GetSVObjectWithID(objID);
                Utility.SetSVObjeConnection(svObj,connectionContext);
                return true;
            }
            catch (Exception )
            {
            }
            finally
            {
                PELMELIOExtension.Interactive = true;
            }
            return false;
        }

        /// <summary>
        /// Runs the extension's refresh with bRefreshAll and two empty strings, then turns the
        /// progress report into BIRefreshStatus entries. There is no catch: exceptions from the
        /// refresh reach the caller after Interactive is restored. Returns null when no progress
        /// report is produced.
        /// </summary>
        public BIRefreshStatus[] Retrieve(bool bRefreshAll)
        {
            PELMELIOExtension.ProgressReport progressReport = null;
            try
            {
                PELMELIOExtension.Interactive = false;
                progressReport = PELMELIOExtension._svcOffice_Refresh(bRefreshAll, "", "");
            }
            finally
            {
                PELMELIOExtension.Interactive = true;
            }


            if (progressReport != null)
            {
                ArrayList arrayList = new ArrayList();
                // Entries whose progress lookup returns null are skipped, so the result can have
                // fewer elements than the report has keys.
                foreach (String key in progressReport.getKeys())
                {
                    PELMELIOExtension.RefreshProgress progress = progressReport.getRefreshProgress(key);

                    if (progress != null)
                    {
                        BIRefreshStatus status = new BIRefreshStatus();
                        // isSuccess follows the COM VARIANT_BOOL convention, where true is -1 and
                        // false is 0.
                        if (progress.IsSuccess)
                            status.isSuccess = -1; //true
                        else
                            status.isSuccess = 0;// false

                        status.viewName = progress.ViewName;
                        status.errMsg = progress.ErrorMessage;
                        arrayList.Add(status);
                    }
                }
                // ToArray with the element type builds a BIRefreshStatus[], so the as cast yields
                // that array.
                return arrayList.ToArray(typeof(BIRefreshStatus)) as BIRefreshStatus[];
            }
            return null;
        }

        /// <summary>
        /// Returns the object's prompts as two parallel arrays: PromptNames[x] is the persisted
        /// formula of prompt x, and prompt[x].values holds that prompt's display values. Returns
        /// false when the object or view is missing, when there are no prompts, or when any step
        /// throws.
        /// </summary>
        public bool GetPrompts(string objID, ref string[] PromptNames, ref BIReportPrompt[] prompt)
        {
            try
            {

                PELMELIOExtension.Interactive = false;
                ISVObject svObj = GetSVObjectWithID(objID);
                if (svObj == null)
                    return false;

                PELMELIO.Common.QueryConnection QConn = (PELMELIO.Common.QueryConnection)new PELMELIO.Common.QueryConnection(svObj.CustomData);
                BIViewBase  biView = Utility.GetBIView(PELMELIOExtension.Provider.GetPELMELIOServiceManager(QConn.ConnectionContext, true), svObj);

                if (biView == null)
                    return false;
                // A null or empty PromptsSelection counts as having no prompts and returns false
                // before the caller's arrays are replaced.
                if (biView.PELMELIOQueryConnection.PromptsSelection == null || biView.PELMELIOQueryConnection.PromptsSelection.Count <= 0)
                    return false;
                int i = biView.PELMELIOQueryConnection.PromptsSelection.Count;
                PromptNames = new string[i];
                prompt = new BIReportPrompt[i];
                // Example: two prompts, the first with three selected values, give PromptNames of
                // length 2 and prompt[0].values of length 3.
                for (int x = 0; x < i; x++)
                {
                    PELMELIO.Common.SVPrompt svprompt = (SVPrompt)biView.PELMELIOQueryConnection.PromptsSelection[x];
                    PromptNames[x] = svprompt.PersistedFormula;
                    int j = svprompt.PersistedPromptValuePairList.Count;
                    prompt[x].values = new string[j];
                    for (int y = 0; y < j; y++)
                    {
                        PELMELIO.Common.SVPrompt.PromptValuePair pair = (PELMELIO.Common.SVPrompt.PromptValuePair)svprompt.PersistedPromptValuePairList[y];
                        prompt[x].values[y] = pair.DisplayValue.ToString();
                    }
                }
                return true;
            }
            catch (Exception )
            {
            }
            finally
            {
                PELMELIOExtension.Interactive = true;
            }
            return false;
        }

        /// <summary>
        /// Reverse of ConvertSVReportRenderFormat for ExcelTable, ExcelPivot, Image (to SV_RF_PDF)
        /// and ExcelChart. AutoInsertViews uses it to turn the format stored in a QueryConnection
        /// back into the COM enum.
        /// </summary>
        private SVREPORT_RENDER_FORMAT GetSVReportRenderFormat(RenderFormat eRF)
        {
            switch (eRF)
            {
                case RenderFormat.ExcelTable:
                    return SVREPORT_RENDER_FORMAT.SV_RF_EXCEL_TABLE;
                case RenderFormat.ExcelPivot:
                    return SVREPORT_RENDER_FORMAT.SV_RF_EXCEL_PIVOT;
                case RenderFormat.Image:
                    return SVREPORT_RENDER_FORMAT.SV_RF_PDF;
                case RenderFormat.ExcelChart:
                    return SVREPORT_RENDER_FORMAT.SV_RF_EXCEL_CHART;
                default:
                    // Other formats have no case here and map to the enum's default
                    // value.
                    return default(SVREPORT_RENDER_FORMAT);
            }
        }


        /// <summary>
        /// Test driver that connects with the given credentials and re-inserts the views of an
        /// Office document into a new one. PowerPoint and Word read the active presentation or
        /// document; Excel instead opens the workbook at Expected and saves the rebuilt workbook to
        /// Actual. A non-empty LogFilePath turns on unit-test logging, and the log is written there
        /// at the end. Returns true once any view has passed through an insert call; in Word, this
        /// requires an object to be returned. An exception stops the walk but still reaches the log
        /// step.
        /// </summary>
        public bool AutoInsertViews(string serverUrl, string user, string pwd, string LogFilePath,string Expected, string Actual)
        {
            ISVConnOffice2 officeClass = (ISVConnOffice2)new SVConnOfficeClass();
            bool insertPerformed = false;
            ISVConnOffice4 svConnOfficeClass = new SVConnOfficeClass() as ISVConnOffice4;
            ISVObject[] svObjArray = null;
            BIReportPrompt[] prompts = null;
            string[] sPromptName = null;

            // The flag is static and is cleared again at the end only when it is set.
            if (!String.IsNullOrEmpty(LogFilePath))
                PELMELIO.Common.UnitTestCreator.bVBASupportForUT = true;

            // EstablishConnection runs outside the try, so any exception from connecting is not
            // caught here.
            EstablishConnection(serverUrl, user, pwd);

            try
            {
                PELMELIOExtension.Interactive = false;
                // Only PowerPoint, Word and Excel are handled; any other application type leaves
                // insertPerformed false.
                switch (PELMELIOExtension.OfficeInfo.OfficeApplicationType)
                {
                    case OfficeApplications.Powerpoint:
                        {
                            // Alerts are suppressed so Office dialogs do not stop the unattended
                            // run.
                            var ppt = (Microsoft.Office.Interop.PowerPoint.Application)officeClass.GetOfficeApplication();
                            ppt.DisplayAlerts = Microsoft.Office.Interop.PowerPoint.PpAlertLevel.ppAlertsNone;
                            Microsoft.Office.Interop.PowerPoint.Presentation pptPresentation = ppt.ActivePresentation;
                            Microsoft.Office.Interop.PowerPoint.Slides pptSlides = pptPresentation.Slides;
                            int slideCnt = pptSlides.Count;
                            // Office collections are 1-based, so slides are visited from 1 through
                            // the count taken before the new presentation is added. A text-layout
                            // slide is added at the same index for each source slide, so slide i
                            // of the copy pairs with slide i of the source.
                            Microsoft.Office.Interop.PowerPoint.Presentation pptSlideShow = ppt.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoTrue);
                            for (int i = 1; i <= slideCnt; i++)
                            {
                                Microsoft.Office.Interop.PowerPoint.Slide pptSlide = (Microsoft.Office.Interop.PowerPoint.Slide)pptSlides._Index(i);
                                Microsoft.Office.Interop.PowerPoint.Slide newSlide = pptSlideShow.Slides.AddSlide(i, pptSlideShow.SlideMaster.CustomLayouts[Microsoft.Office.Interop.PowerPoint.PpSlideLayout.ppLayoutText]);
                                // The source window is activated and its slide selected before
                                // objects are listed. The new presentation's window and slide are
                                // then selected before each insert, so the insert targets the new
                                // slide.
                                pptPresentation.Windows[1].Activate();
                                pptSlide.Select();
                                // The second argument restricts the listing to this provider's
                                // objects; the same string is used in the Word and Excel branches.
                                ISVObject[] svObjects = officeClass.get_SVObjects(pptSlide, "Oracle.SmartView.OBIEE.TelraLin");
                                if (svObjects != null && svObjects.Length > 0)
                                {
                                    foreach (ISVObject svObj in svObjects)
                                    {
                                        PELMELIO.Common.QueryConnection QConn = (PELMELIO.Common.QueryConnection)new PELMELIO.Common.QueryConnection(svObj.CustomData);

                                        prompts = null;
                                        // prompts is reset before each GetPrompts call because
                                        // GetPrompts leaves the arrays untouched when it returns
                                        // false. Without the reset, a view without prompts would
                                        // reuse the previous view's values.
                                        GetPrompts(svObj.ID, ref sPromptName, ref prompts);

                                        pptSlideShow.Windows[1].Activate();
                                        newSlide.Select();

                                        RenderHelper.InsertSingleView(
                                            PELMELIOExtension.Provider.GetPELMELIOServiceManager(QConn.ConnectionContext, true),
                                            QConn.ReportPath,
                                            QConn.ViewName,
                                            prompts,
                                            QConn.RenderFormat);
                                        insertPerformed = true;
                                    }
                                }
                            }
                        }
                        break;
                    case OfficeApplications.Word:
                        {
                            // All objects of the source document are listed up front, then
                            // re-inserted one by one into a new blank document.
                            var wrd = (Microsoft.Office.Interop.Word.Application)officeClass.GetOfficeApplication();
                            wrd.DisplayAlerts = Microsoft.Office.Interop.Word.WdAlertLevel.wdAlertsNone;
                            Microsoft.Office.Interop.Word.Document sourceDoc = wrd.ActiveDocument;
                            svObjArray = officeClass.get_SVObjects(sourceDoc, "Oracle.SmartView.OBIEE.TelraLin");
                            Microsoft.Office.Interop.Word.Documents objDocuments = wrd.Documents;

                            //Add method applied
                            object objTemplate = System.Type.Missing;
                            object objNewTemplate = System.Type.Missing;
                            object objDocumentType = System.Type.Missing;
                            object objVisible = System.Type.Missing;
                            Microsoft.Office.Interop.Word.Document destDoc = objDocuments.Add
                                    (ref objTemplate, ref objNewTemplate, ref objDocumentType, ref objVisible);

                            //activating new document for inserting the analysis
                            foreach (ISVObject2 svObj in svObjArray)
                            {
                                // The source document is activated before each object is read and
                                // the destination before each insert, switching back on every
                                // iteration.
                                sourceDoc.Activate();
                                sourceDoc.Select();

                                // Extract top, left, height, width of the InlinePicture
                                int iLeft = svObj.left;
                                int iTop = svObj.top;
                                int iHeight = svObj.Height;
                                int iWidth = svObj.Width;
                                PELMELIO.Common.QueryConnection QConn = (PELMELIO.Common.QueryConnection)new PELMELIO.Common.QueryConnection(svObj.CustomData);
                                prompts = null;
                                GetPrompts(svObj.ID, ref sPromptName, ref prompts);
                                destDoc.Activate();
                                destDoc.Select();

                                // Create the ISVobject using the API for Inserting ISVObject
                                ISVObject[] insertedObjs = InsertSingleViewInternal(
                                        QConn.ConnectionContext,
                                        QConn.ReportPath,
                                        QConn.ViewName,
                                        ref prompts,
                                        GetSVReportRenderFormat(QConn.RenderFormat),
                                        SVREPORT_COMPOUND_VIEW_INSERT_OPTION.SV_CVIO_ITERATE_OVER_SUBVIEWS);
                                // Only the first returned object receives the copied geometry.
                                ISVObject2 newSVObj = (insertedObjs != null && insertedObjs.Length > 0) ? insertedObjs[0] as ISVObject2 : null;
                                if (newSVObj == null)
                                    continue;
        
                                // Set Top, Left, Height and Width of Inserted ISVObject
                                newSVObj.left = iLeft;
                                newSVObj.top = iTop;
                                newSVObj.Height = iHeight;
                                newSVObj.Width = iWidth;
                                insertPerformed = true;
                            }
                        }
                        break;
                    case OfficeApplications.Excel:
                        {
                            // The expected workbook is opened and a blank destination workbook
                            // added. Each sheet of the expected workbook is activated in turn, and
                            // only the first view found on it is re-inserted.
                            var xl = (Microsoft.Office.Interop.Excel.Application)officeClass.GetOfficeApplication();
                            xl.DisplayAlerts = false;
                            Microsoft.Office.Interop.Excel.Workbook eWb = xl.Workbooks.Open(Expected, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            Microsoft.Office.Interop.Excel.Worksheet eSheet = (Microsoft.Office.Interop.Excel.Worksheet)xl.ActiveSheet;

                            Microsoft.Office.Interop.Excel.Workbook dWb = xl.Workbooks.Add(Type.Missing);
                            Microsoft.Office.Interop.Excel.Worksheet dSheet = (Microsoft.Office.Interop.Excel.Worksheet)dWb.ActiveSheet;
                            
                            foreach (Microsoft.Office.Interop.Excel.Worksheet  sheet in eWb.Worksheets)
                            {
                                sheet.Activate();
                                // This is called with a null first argument right after the sheet
                                // is activated, so the listing refers to that sheet.
                                svObjArray = svConnOfficeClass.get_SVObjects(null, "Oracle.SmartView.OBIEE.TelraLin");
                                
                                if (svObjArray != null && svObjArray.Length > 0)
                                {
                                    {
                                        ISVObject svObj = svObjArray[0];
                                        PELMELIO.Common.QueryConnection QConn = (PELMELIO.Common.QueryConnection)new PELMELIO.Common.QueryConnection(((svObj as ISVObject2).CustomData));
                                        prompts = null;
                                        GetPrompts(svObj.ID, ref sPromptName, ref prompts);
                                        try
                                        {
                                            // The destination sheet is matched by index: sheet 3
                                            // of the expected workbook goes to sheet 3 of the new
                                            // one. When that index does not exist, the lookup
                                            // throws and a sheet is added after the active sheet
                                            // instead.
                                            dSheet = dWb.Worksheets[sheet.Index];
                                        }
                                        catch (Exception )
                                        {
                                            dSheet = (Microsoft.Office.Interop.Excel.Worksheet)dWb.Sheets.Add(Type.Missing, dWb.ActiveSheet);
                                        }
                                        dSheet.Activate();
                                        // The connection context passed here is serverUrl, the
                                        // value EstablishConnection connected with.
                                        InsertSingleViewInternal(
                                            serverUrl,
                                            QConn.ReportPath,
                                            QConn.ViewName,
                                            ref prompts,
                                            GetSVReportRenderFormat(QConn.RenderFormat),
                                            SVREPORT_COMPOUND_VIEW_INSERT_OPTION.SV_CVIO_ITERATE_OVER_SUBVIEWS);
                                        insertPerformed = true;
                                    }
                                }
                            }
                            // The rebuilt workbook is saved to Actual as an Open XML workbook in
                            // exclusive access mode. The expected workbook is then closed without
                            // saving, and the destination with saving.
                            dWb.SaveAs(Actual, Microsoft.Office.Interop.Excel.XlFileFormat.xlOpenXMLWorkbook, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing );
                            eWb.Close(false, Type.Missing, Type.Missing);
                            dWb.Close(true, Type.Missing, Type.Missing);
                        }
                        break;
                }
            }
            catch(Exception)
            {
            }
            finally
            {
                PELMELIOExtension.Interactive = true;
            }
            // The log is written even when the walk above threw, and the static flag is reset so
            // later calls run without test logging.
            if (PELMELIO.Common.UnitTestCreator.bVBASupportForUT)
            {
                LogFile.SaveLog(LogFilePath);
                PELMELIO.Common.UnitTestCreator.bVBASupportForUT = false;
            }
            return insertPerformed;
        }


        private void CompareExcelSheets(Microsoft.Office.Interop.Excel.Worksheet oSheet1, Microsoft.Office.Interop.Excel.Worksheet oSheet2)
        {
            try
            {
                string Excel07_08ConString1 = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + oSheet1.Parent.FullName + ";Extended Properties=Excel 12.0;";
                string Excel07_08ConString2 = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + oSheet2.Parent.FullName + ";Extended Properties=Excel 12.0;";

                string sheetname1 = oSheet1.Name;
                string sheetname2 = oSheet2.Name;

                //Create Connection to Excel Work Book
                System.Data.OleDb.OleDbConnection oCon = new System.Data.OleDb.OleDbConnection(Excel07_08ConString1);
                oCon.Open();
                System.Data.OleDb.OleDbCommand oCmd = new System.Data.OleDb.OleDbCommand(@"SELECT * FROM [" + sheetname1 + "$]", oCon);
                System.Data.OleDb.OleDbDataAdapter oDA = new System.Data.OleDb.OleDbDataAdapter();
                oDA.SelectCommand = oCmd;

                System.Data.DataSet oDs = new System.Data.DataSet();
                oDA.Fill(oDs, "XLData");
                System.Data.DataTable rTable = oDs.Tables[0];
                oCon.Close();

                oCon = new System.Data.OleDb.OleDbConnection(Excel07_08ConString2);
                oCon.Open();
                oCmd = new System.Data.OleDb.OleDbCommand(@"SELECT * FROM [" + sheetname2 + "$]", oCon);
                oDA = new System.Data.OleDb.OleDbDataAdapter();
                oDA.SelectCommand = oCmd;

                oDs = new System.Data.DataSet();
                oDA.Fill(oDs, "XLData");
                System.Data.DataTable cTable = oDs.Tables[0];
                oCon.Close();

                System.Data.DataRow[] dr1 = rTable.Select("", "");
                System.Data.DataRow[] dr2 = cTable.Select("", "");

                if (rTable.Rows.Count == cTable.Rows.Count)
                {
                    for (int i = 0; i < rTable.Rows.Count; i++)
                    {
                        System.Data.DataRow row1 = dr1[i];
                        System.Data.DataRow row2 = dr2[i];
                        if (row1.ItemArray.Length != row2.ItemArray.Length)
                            break;

                        // first find Member and Position Member
                        string MemberPositionStr1 = row1[0].ToString().Trim();
                        string MemberPositionStr2 = row2[0].ToString().Trim();
                        if (MemberPositionStr1.CompareTo(MemberPositionStr2) == 0)
                        {
                            for (int j = 1; j < row1.ItemArray.Length; j++)
                            {
                                string val1 = row1.ItemArray[j].ToString().Trim();
                                string val2 = row2.ItemArray[j].ToString().Trim();
                                if (val1.CompareTo(val2) != 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
        }


        /// <summary>
        /// Compares two workbook files, opened read-only with the Open XML SDK, and returns true
        /// only when three checks find no difference: shared string text, chart text per worksheet
        /// part, and cell values of the first worksheet part. Any exception, including one caused
        /// by a missing shared string table, returns false.
        /// </summary>
        public bool CompareOutput(string filename1, string filename2, string LogFilePath)
        {
         try
            {
                SpreadsheetDocument spreadsheetDocument1 = SpreadsheetDocument.Open(filename1, false);
                SpreadsheetDocument spreadsheetDocument2 = SpreadsheetDocument.Open(filename2, false);
                WorkbookPart workbookPart1 = spreadsheetDocument1.WorkbookPart;
                WorkbookPart workbookPart2 = spreadsheetDocument2.WorkbookPart;
                //Assuming only one worksheetpart is present in this excel workbook
                WorksheetPart part1 = workbookPart1.WorksheetParts.First();
                WorksheetPart part2 = workbookPart2.WorksheetParts.First();

                SharedStringTablePart SSTPart1 = workbookPart1.SharedStringTablePart;
                SharedStringTablePart SSTPart2 = workbookPart2.SharedStringTablePart;
                // Shared strings are compared as one concatenated InnerText, so the same strings
                // in the same order count as equal whatever their markup.
                if(! ( SSTPart1.SharedStringTable.InnerText.Equals(SSTPart2.SharedStringTable.InnerText)) )
                    return false;

                if (workbookPart1.WorksheetParts.Count() != workbookPart2.WorksheetParts.Count())
                    return false;
                // Worksheet parts are paired by position in the parts collection. A pair is
                // skipped when the first file's part has no drawings; if it has drawings and the
                // second file's part does not, the files differ. Only the first chart part on each
                // side is compared, by its text content.
                for (int i = 0; i < workbookPart1.WorksheetParts.Count(); i++)
                {
                    WorksheetPart p1 = workbookPart1.WorksheetParts.ElementAt(i);
                    WorksheetPart p2 = workbookPart2.WorksheetParts.ElementAt(i);
                    //Assumming only one drawingpart is present per wroksheet part
                    if (p1.DrawingsPart == null)
                    {
                        continue;
                    }
                    else if (p2.DrawingsPart == null)
                    {
                        return false;
                    }

                    ChartPart cp1 = p1.DrawingsPart.ChartParts.First();
                    ChartPart cp2 = p2.DrawingsPart.ChartParts.First();
                    if (!(cp1.RootElement.InnerText.Equals(cp2.RootElement.InnerText)))
                        return false;
                }
                // For cell table
                OpenXmlReader reader1 = OpenXmlReader.Create(part1);
                OpenXmlReader reader2 = OpenXmlReader.Create(part2);


                while (reader1.Read() && reader2.Read())
                {
                    if (reader1.ElementType == typeof(CellValue))
                    {
                        if (reader2.ElementType == typeof(CellValue))
                        {
                            if (!reader1.GetText().Equals(reader2.GetText()))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch(Exception)
            {
                return false;
            }
            return true;
        }
        #region Private Methods
        /// <summary>
        /// Connects to connectionContext with the given user and password only when the provider
        /// reports no existing connection; the error message from Connect2 is discarded.
        /// </summary>
        private void EstablishConnection(string connectionContext, string user, string pwd)
        {
            string errorMessage = String.Empty;

            if (!PELMELIOExtension.Provider.IsConnected(connectionContext))
            {
                PELMELIOExtension.Provider.Connect2(connectionContext, user, pwd, out errorMessage);
            }
        }
        #endregion
    }

}
