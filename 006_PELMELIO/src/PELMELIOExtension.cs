/*
 * Connects a BI views extension to the Office add-in core: per-user COM registration, one shared
 * data provider and ribbon handler, a contents pane, and refresh and mask operations. StartUp must
 * run first, because it stores the core office object that the trees and static operations read
 * later. A document has contents when its visible pages hold objects stored under ID or, in Excel,
 * a pivot table backed by one. Tree nodes are a two-letter tag plus a value, and listing children
 * fills maps that later node actions need. Refresh groups charts and tables on each page by query
 * ID and summarises the results when Interactive is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.Win32;
using Microsoft.Office.Interop.Excel;
using Oracle.SmartView.Interop.SVRC;
using oracle.bi.ui.cs.svs.metadata;
using PELMELIO.Common;
using PELMELIO.BIPlusObjects;
using PELMELIO.Utils;
using PELMELIO.Properties;
using PELMELIO.UI;
using CommonUtils;

namespace PELMELIO
{
    /// <summary>
    /// Extension object handed to the core. Almost all state is static, so the nested tree classes,
    /// the event sink and the static refresh and mask operations reach the provider, the office
    /// object and the credentials without an instance; a second instance would share all of them
    /// with the first.
    /// </summary>
    public class PELMELIOExtension : DefaultExtensionImpl
    {
        /// <summary>
        /// Serves as this extension's descriptor GUID and as the second argument to every
        /// get_SVObjects call in this file. Objects stored in a document are therefore treated as
        /// this extension's views only when they were saved under this exact string, so changing it
        /// would stop existing documents from showing their views in the tree.
        /// </summary>
        public const string ID = "Oracle.SmartView.OBIEE.TelraLin";
        /// <summary>
        /// The one data provider for the process. GetDataProvider returns it for any id, and every
        /// chart, image and table wrapper in this file obtains its service manager from it through
        /// GetPELMELIOServiceManager with the view's connection context.
        /// </summary>
        private static CTelraLin _provider = new CTelraLin();
        /// <summary>
        /// Core office object kept by StartUp and null before it runs. PelmelioDocumentContentsTree
        /// copies it into _svoffice4 when a tree is constructed, so a tree built before StartUp
        /// holds null there, and every later node lookup goes through that copy.
        /// </summary>
        public static SVConnOffice _svcOffice = null;
        /// <summary>
        /// Created on first read of PELMELIORibbonHandler and then reused by RibbonHandler, the
        /// copy and paste events and the tab activation code, so all of them work on one handler.
        /// </summary>
        private static RibbonHandler _handler = null;
        /// <summary>
        /// None means the application type has not been read yet; OfficeType fills it on first use.
        /// Some code reads this field directly, and it relies on PelmelioDocumentContentsTree.Init
        /// having already gone through OfficeType, which stores the type here.
        /// </summary>
        private static OfficeApplications _OfficeAppType = OfficeApplications.None;
        /// <summary>
        /// Last single sign-on cookie from the core; each new connection overwrites it, and
        /// SSOCookie returns null until the first one arrives.
        /// </summary>
        private static string _cookie = null;
        /// <summary>
        /// Proxy credentials from OnSetProxyCredential, overwritten as a pair on each call and
        /// exposed read-only through ProxyUser and ProxyPassword; both stay null until the core
        /// sends them.
        /// </summary>
        private static string _proxyUser = null;
        private static string _proxyPassword = null;
        /// <summary>
        /// When false, _svcOffice_Refresh still refreshes and still returns its ProgressReport but
        /// skips the summary dialog, which lets callers run a refresh without a modal window.
        /// </summary>
        internal static bool Interactive = true;

        /// <summary>
        /// Cookie returned by Advise on the _ISVConnOfficeEvents2 connection point in StartUp;
        /// ShutDown passes it to Unadvise, and without it the sink could not be detached from that
        /// point.
        /// </summary>
        private int _SVEventcookie;
        /// <summary>
        /// Cookie for the _ISVConnOfficeEvents4 connection point, kept separate because each Advise
        /// returns its own cookie and Unadvise must get the one from the matching point.
        /// </summary>
        private int _SVEvent4cookie;
        /// <summary>
        /// Shared office information, created lazily by OfficeInfo and handed to the ribbon
        /// handler, the display helpers and the document scan, so all of them see the same
        /// application object.
        /// </summary>
        private static cOfficeInformation _officeInfo = null;
        /// <summary>
        /// Sheet or slide count last seen. DocumentContainOBIEEVIew records it, and the worksheet
        /// activate and slide selection handlers raise it; a count lower than this value on a later
        /// event is taken as a page having been removed.
        /// </summary>
        private int _currentPageCount;

        /// <summary>
        /// Loads a type library file into an ITypeLib. Install treats a return value of 0 (S_OK) as
        /// success and registers the library only in that case.
        /// </summary>
        [DllImport("oleaut32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        static extern int LoadTypeLib([MarshalAs(UnmanagedType.LPWStr)] string fileName,
           out System.Runtime.InteropServices.ComTypes.ITypeLib typeLib);
        /// <summary>
        /// Registers a loaded type library under the current user's registry hive rather than the
        /// machine hive, which matches the HKCU keys Install writes, so installing needs no
        /// machine-wide rights.
        /// </summary>
        [DllImport("oleaut32.dll")]
        static extern int RegisterTypeLibForUser(
  System.Runtime.InteropServices.ComTypes.ITypeLib ptlib,
  [MarshalAs(UnmanagedType.BStr)] string szFullPath,
  [MarshalAs(UnmanagedType.BStr)] string szHelpDir);
        /// <summary>
        /// Removes a per-user type library registration by library GUID, version, locale and
        /// platform; Uninstall calls it with version 2.0, locale 0 and SYS_WIN32.
        /// </summary>
        [DllImport("oleaut32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern Int32 UnRegisterTypeLibForUser(
        ref Guid libID,
        short wVerMajor,
        short wVerMinor,
        Int32 lCID,
        System.Runtime.InteropServices.ComTypes.SYSKIND tSysKind
        );


        /// <summary>
        /// Lazily builds the ribbon handler on first read from the shared provider and OfficeInfo,
        /// then returns the same instance on every later read, so ribbon state such as TabVisible
        /// persists across calls.
        /// </summary>
        public static RibbonHandler PELMELIORibbonHandler
        {
            get
            {
                if (_handler == null)
                {
                    _handler = new RibbonHandler(_provider, false, OfficeInfo);
                }

                return _handler;
            }
        }

        #region Office Registration support
        /// <summary>
        /// Registry layout written under HKCU by Install and removed by Uninstall. Each key maps to
        /// name/value pairs; an empty name sets the key's default value, a null array creates the
        /// key without values, and the CodeBase value is replaced at install time by the assembly's
        /// file URI. The Record keys describe four value types as COM records, while the CLSID and
        /// ProgId keys let the automation class be created in-process through mscoree.dll.
        /// </summary>
        private readonly Dictionary<string, Tuple<string, string>[]> VBA_REG_VALS =
        new Dictionary<string, Tuple<string, string>[]>
        {
 { "Software\\Classes\\Record\\{43EF2BC0-1A07-4096-9982-B910666414D5}\\1.0.0.0", new Tuple<string, string>[]{Tuple.Create("Class","PELMELIO.Common.ViewType"), Tuple.Create("Assembly","TelraLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"), Tuple.Create("RuntimeVersion","v4.0.30319")} },
 { "Software\\Classes\\Record\\{65EE4471-B8E3-4A6A-B5E8-8AFA162E8C75}\\1.0.0.0", new Tuple<string, string>[]{Tuple.Create("Class","PELMELIO.Common.ChartType"), Tuple.Create("Assembly","TelraLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"), Tuple.Create("RuntimeVersion","v4.0.30319")} },
 { "Software\\Classes\\Record\\{1FDC0F5A-2D2D-4CB2-BF9F-B5AC62808D07}\\1.0.0.0", new Tuple<string, string>[]{Tuple.Create("Class","PELMELIO.Common.ChartSubType"), Tuple.Create("Assembly","TelraLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"), Tuple.Create("RuntimeVersion","v4.0.30319")} },
 { "Software\\Classes\\Record\\{8F356556-2F80-43BC-B78A-EFBF2534F055}\\1.0.0.0", new Tuple<string, string>[]{Tuple.Create("Class","PELMELIO.Common.RenderFormat"), Tuple.Create("Assembly","TelraLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"), Tuple.Create("RuntimeVersion","v4.0.30319")} },
 { "Software\\Classes\\OBIEE.JBIPSCOMAccessor", new Tuple<string, string>[]{Tuple.Create("","PELMELIO.SmartViewOBIEEAutomation")} },
 { "Software\\Classes\\OBIEE.JBIPSCOMAccessor\\CLSID", new Tuple<string, string>[]{Tuple.Create("","{CE3B1569-C02A-4252-A89E-DD07BC42FECE}")} },
 { "Software\\Classes\\CLSID\\{CE3B1569-C02A-4252-A89E-DD07BC42FECE}", new Tuple<string, string>[]{Tuple.Create("","PELMELIO.SmartViewOBIEEAutomation")} },
 { "Software\\Classes\\CLSID\\{CE3B1569-C02A-4252-A89E-DD07BC42FECE}\\InprocServer32", new Tuple<string, string>[]{Tuple.Create("","mscoree.dll"), Tuple.Create("ThreadingModel","Both"), Tuple.Create("Class","PELMELIO.SmartViewOBIEEAutomation"), Tuple.Create("CodeBase",""), Tuple.Create("Assembly","TelraLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"), Tuple.Create("RuntimeVersion","v4.0.30319")} },
 { "Software\\Classes\\CLSID\\{CE3B1569-C02A-4252-A89E-DD07BC42FECE}\\InprocServer32\\1.0.0.0", new Tuple<string, string>[]{Tuple.Create("Class","PELMELIO.SmartViewOBIEEAutomation"), Tuple.Create("CodeBase",""), Tuple.Create("Assembly","TelraLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"), Tuple.Create("RuntimeVersion","v4.0.30319")} },
 { "Software\\Classes\\CLSID\\{CE3B1569-C02A-4252-A89E-DD07BC42FECE}\\ProgId", new Tuple<string, string>[]{Tuple.Create("","OBIEE.JBIPSCOMAccessor")} },
 { "Software\\Classes\\CLSID\\{CE3B1569-C02A-4252-A89E-DD07BC42FECE}\\Implemented Categories\\{62C8FE65-4EBB-45E7-B440-6E39B2CDBF29}", null }
        };
        #endregion
        /// <summary>
        /// Nothing is set up here; the core calls StartUp with its office object before the
        /// extension's events and trees are used.
        /// </summary>
        public PELMELIOExtension()
        {

        }
        ~PELMELIOExtension()
        {
        }
        /// <summary>
        /// Creates the shared cOfficeInformation on first read; every caller afterwards receives
        /// the same object and therefore the same application reference.
        /// </summary>
        internal static cOfficeInformation OfficeInfo
        {
            get
            {
                if (_officeInfo == null)
                {
                    _officeInfo = new cOfficeInformation();
                }
                return _officeInfo;
            }
        }

        /// <summary>
        /// Caches the application type on first use. If cOfficeInformation reports None, nothing is
        /// cached and each later read asks again, so the field only changes once a real type is
        /// known.
        /// </summary>
        internal static OfficeApplications OfficeType
        {
            get
            {
                if (OfficeApplications.None == _OfficeAppType)
                {
                    _OfficeAppType = OfficeInfo.OfficeApplicationType;
                }
                return _OfficeAppType;
            }
        }

        /// <summary>
        /// Exposes the single provider to the rest of the add-in; the field is assigned once when
        /// the type is initialised and never replaced.
        /// </summary>
        internal static CTelraLin Provider
        {
            get
            {
                return _provider;
            }
        }

        /// <summary>
        /// Cookie stored by OnSingleSignOnConnection, or null when no single sign-on connection has
        /// been reported.
        /// </summary>
        internal static string SSOCookie
        {
            get
            {
                return _cookie;
            }
        }
        internal static string ProxyUser
        {
            get
            {
                return _proxyUser;
            }
        }
        internal static string ProxyPassword
        {
            get
            {
                return _proxyPassword;
            }
        }


        /// <summary>
        /// Only the cookie is kept; the URL is not stored, so with several sign-ons the most recent
        /// cookie is the one other code sees.
        /// </summary>
        public override void OnSingleSignOnConnection(string URL, string cookie)
        {
            _cookie = cookie;
        }

        /// <summary>
        /// Overwrites both values together on each call, so the pair always comes from the same
        /// notification.
        /// </summary>
        public override void OnSetProxyCredential(string user, string password)
        {
            _proxyUser = user;
            _proxyPassword = password;
        }


        /// <summary>
        /// Keeps the core's office object, advises the event sink on it and joins the refresh
        /// handler to it; ShutDown unadvises with the cookie kept here and detaches the handler.
        /// </summary>
        public override void StartUp(SVConnOffice svOffice)
        {
            _svcOffice = svOffice;
            // The as cast yields null when the core object does not expose connection points; then
            // no sink is advised, yet the refresh handler below is still attached.
            System.Runtime.InteropServices.ComTypes.IConnectionPointContainer cpContainer =
                _svcOffice as System.Runtime.InteropServices.ComTypes.IConnectionPointContainer;
            if (cpContainer != null)
            {
                System.Runtime.InteropServices.ComTypes.IConnectionPoint cPoint;
                // Connection points are found by the GUID of the event interface, so the sink
                // receives exactly the events declared on _ISVConnOfficeEvents2.
                Guid g = typeof(_ISVConnOfficeEvents2).GUID;
                cpContainer.FindConnectionPoint(ref g, out cPoint);
                // A fresh sink is created for each Advise; the cookie written to _SVEventcookie is
                // the only handle ShutDown has to detach it again.
                cPoint.Advise(new ISVConnOfficeEvents2_Sink(this), out _SVEventcookie);
                // The same sink hears the core's copy and paste (_ISVConnOfficeEvents4).
                g = typeof(_ISVConnOfficeEvents4).GUID;
                cpContainer.FindConnectionPoint(ref g, out cPoint);
                cPoint.Advise(new ISVConnOfficeEvents2_Sink(this), out _SVEvent4cookie);
            }
            // The core's refresh (its ribbon Refresh and Refresh All, its refresh event).
            ((_ISVConnOfficeEvents_Event)_svcOffice).RefreshOperation += _svcOffice_RefreshOperation;
        }

        /// <summary>
        /// Detaches what StartUp attached, but only when the core object can be seen as
        /// _ISVConnOfficeEvents2_Event: both connection points are unadvised with their stored
        /// cookies and the refresh handler is removed. LogFile.CleanUp runs in every case,
        /// including when StartUp never ran.
        /// </summary>
        public override void ShutDown()
        {
            ISVConnOfficeEvents2_Sink officeEvents_sink;
            _ISVConnOfficeEvents2_Event _officeEvent;
            _officeEvent = _svcOffice as _ISVConnOfficeEvents2_Event;

            if (_officeEvent != null)
            {
                officeEvents_sink = new ISVConnOfficeEvents2_Sink(this);
                System.Runtime.InteropServices.ComTypes.IConnectionPointContainer cpContainer =
                    (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)_svcOffice;
                System.Runtime.InteropServices.ComTypes.IConnectionPoint cPoint;
                // Unadvise must be called on the same connection point that issued the cookie, so
                // each point is looked up again by its interface GUID before its own cookie is
                // passed.
                Guid g = typeof(_ISVConnOfficeEvents2).GUID;
                cpContainer.FindConnectionPoint(ref g, out cPoint);
                cPoint.Unadvise(_SVEventcookie);
                g = typeof(_ISVConnOfficeEvents4).GUID;
                cpContainer.FindConnectionPoint(ref g, out cPoint);
                cPoint.Unadvise(_SVEvent4cookie);
                ((_ISVConnOfficeEvents_Event)_svcOffice).RefreshOperation -= _svcOffice_RefreshOperation;
            }
            // Runs after the event detachment and also when _svcOffice is null, so logging is
            // cleaned up even if no events were ever attached.
            LogFile.CleanUp();
        }

        /// <summary>
        /// Register COM Visible component
        /// </summary>
        /// <param name="context">extension installation directory</param>
        /// <returns></returns>
        public override bool Install(string context)
        {

            // Writes each VBA_REG_VALS key, then registers TelraLin.tlb from the assembly's
            // directory. Any exception returns false and leaves the keys written so far in place;
            // Uninstall deletes them by the same list.
            try
            {
                // Location of the running assembly; it provides both the CodeBase URI and the
                // directory in which the type library is expected to sit.
                string assemblypath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                string strAssemblyBase = System.IO.Path.GetDirectoryName(assemblypath);

                foreach (string keyName in VBA_REG_VALS.Keys)
                {
                    RegistryKey Key;
                    // CreateSubKey opens the key if it exists and otherwise creates it along with
                    // any missing parent keys, so the order of the dictionary entries does not
                    // matter here.
                    Key = Registry.CurrentUser.CreateSubKey(keyName);
                    // A null value array, as for the Implemented Categories key, means the key
                    // only has to exist.
                    if (VBA_REG_VALS[keyName] != null)
                    {
                        foreach (Tuple<string, string> value in VBA_REG_VALS[keyName])
                        {
                            if ("CodeBase" == value.Item1)
                            {
                                string codeBase = @"file:///" + (assemblypath);
                                Key.SetValue(value.Item1, codeBase);
                            }
                            else
                            {
                                // An empty Item1 writes the key's default value, which is how the
                                // ProgId and CLSID keys get their class name and InprocServer32
                                // gets mscoree.dll.
                                Key.SetValue(value.Item1, value.Item2);
                            }
                        }
                    }
                    // Each key is closed before the next one is opened, so no registry handle
                    // stays open across the loop.
                    Key.Close();
                }

                // The type library must lie beside the assembly under the exact name TelraLin.tlb.
                string szFullPath = strAssemblyBase + @"\" + "TelraLin.tlb";
                System.Runtime.InteropServices.ComTypes.ITypeLib pptlib;
                // Registration happens only when loading returned 0; on any other result the
                // library stays unregistered and Install still returns true, because only an
                // exception makes it return false.
                int hr = LoadTypeLib((szFullPath), out pptlib);
                if (hr == 0)
                    RegisterTypeLibForUser(pptlib, szFullPath, null);

                return true;
            }
            catch (System.Exception ex)
            {

                // Any failure, including a registry access error part way through the loop,
                // returns false without removing keys already written.
                return false;
            }

        }

        /// <param name="context">extension installation directory</param>
        /// <returns></returns>
        public override bool Uninstall(string context)
        {
            // Deletes each key tree from VBA_REG_VALS, then removes the type library registration;
            // an exception returns false with any remaining keys left in place.
            try
            {
                foreach (string keyName in VBA_REG_VALS.Keys)
                {
                    // With throwOnMissingSubKey false, a key that is already gone is skipped
                    // silently. Deleting CLSID\{...} removes its InprocServer32, ProgId and
                    // category children at once, so the later entries for those children find
                    // nothing and do not throw.
                    Registry.CurrentUser.DeleteSubKeyTree(keyName, false);
                }

                // Removing Typelib registration.
                Guid gPELMELIOTypeLibGuid = new Guid("BEECF0B0-47F9-405D-938D-D28671F00437");
                // The return value is not checked, so Uninstall returns true even when no per-user
                // registration with this GUID and version 2.0 existed.
                UnRegisterTypeLibForUser
                        (ref gPELMELIOTypeLibGuid, 2, 0, 0, System.Runtime.InteropServices.ComTypes.SYSKIND.SYS_WIN32);

                return true;
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// A new descriptor is built on each read; GUID is ID, so the extension's identity and the
        /// key under which its objects are stored in documents are the same string.
        /// </summary>
        public override SVExtensionDescriptor descriptor
        {
            get
            {
                return new SVExtensionDescriptor
                {
                    Caption = "Oracle BI EE",
                    Description = "Oracle Business Intelligence EE",
                    GUID = ID,
                    versionString = "25.100"

                };
            }
        }

        /// <summary>
        /// Returns the shared lazily created handler, so the core and this class's own event code
        /// drive the same ribbon object.
        /// </summary>
        public override ISVRibbonHandler RibbonHandler
        {

            get
            {
                return PELMELIORibbonHandler;
            }

        }


        /// <summary>
        /// One entry only: the GUID from the single provider's descriptor.
        /// </summary>
        public override string[] DataProviders
        {
            get
            {
                return new string[] { _provider.descriptor.GUID };
            }
        }

        /// <summary>
        /// Returns the single provider whatever id is passed, including ids other than the one
        /// listed in DataProviders.
        /// </summary>
        public override ISVDataProvider GetDataProvider(string id)
        {
            return _provider;
        }


        #region Member functions inherited from ISVExtension
        /// <summary>
        /// An empty array, not null: the extension offers no UI providers.
        /// </summary>
        public override UIProviderDescriptor[] UIControls
        {
            get
            {
                return new UIProviderDescriptor[] { };
            }
        }

        /// <summary>
        /// Always answers with an empty string, whatever data is submitted.
        /// </summary>
        public override string SubmitData(string dataIn)
        {
            return string.Empty;
        }

        /// <summary>
        /// An empty array: connections get no extra action hooks from this extension, so
        /// OnConnectionActionHook below has nothing to respond to.
        /// </summary>
        public override ActionHookDescriptor[] GetConnectionActionHooks(SVConnection oConn)
        {
            return new ActionHookDescriptor[] { };
        }


        public override void OnConnectionActionHook(SVConnection oConn, string sActionID)
        {

        }
        #endregion

        #region private functions
        /// <summary>
        /// Reports whether the application's active workbook, document or presentation, taken from
        /// OfficeInfo, holds anything for the contents pane. It returns true on the first visible
        /// sheet or slide with objects stored under ID, or, in Excel, on a sheet whose pivot table
        /// yields a source object. Any exception gives false, and application types other than
        /// Excel, Word and PowerPoint fall through to false. _currentPageCount is updated as a side
        /// effect before the scan.
        /// </summary>
        private bool DocumentContainOBIEEVIew(object document)
        {
            // A fresh core office object is used for get_SVObjects here instead of _svcOffice, so
            // this scan does not depend on StartUp having run.
            ISVConnOffice4 svOffice = new SVConnOfficeClass() as ISVConnOffice4;
            OfficeApplications oType = OfficeInfo.OfficeApplicationType;
            switch (oType)
            {
                case OfficeApplications.Excel:
                    try
                    {
                        object obj = OfficeInfo.OfficeApplication;
                        Microsoft.Office.Interop.Excel.Application excel = (Microsoft.Office.Interop.Excel.Application)obj;
                        Microsoft.Office.Interop.Excel.Sheets pSheets = excel.ActiveWorkbook.Worksheets as Microsoft.Office.Interop.Excel.Sheets;
                        // The full sheet count is stored before scanning, so it is recorded even
                        // when the loop returns on an early sheet.
                        _currentPageCount = pSheets.Count;
                        // Excel collections are indexed from 1, so the loop runs 1..Count
                        // inclusive.
                        for (int i = 1; i <= pSheets.Count; i++)
                        {
                            Microsoft.Office.Interop.Excel.Worksheet pSheet = pSheets[i] as Microsoft.Office.Interop.Excel.Worksheet;
                            XlSheetVisibility visible = pSheet.Visible;
                            // Hidden and very hidden sheets are skipped, so a view stored only on
                            // a hidden sheet does not make the document count as having contents.
                            if (!visible.Equals(Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible))
                                continue;
                            ISVObject[] objs = svOffice.get_SVObjects(pSheet, ID);
                            if (objs != null && objs.Length > 0)
                            {
                                // Only the presence of objects matters here, so each returned COM
                                // object is released before returning true.
                                foreach (ISVObject item in objs)
                                {
                                    Utility.SafeComRelease(item);
                                }
                                return true;
                            }
                            else
                            {
                                object[] extraData = null;
                                // GetPivotSourceTable returns the pivot table and fills extraData,
                                // whose first element is read as the object backing that pivot.
                                PivotTable pivTable = Utility.GetPivotSourceTable(pSheet, ref extraData);
                                if (pivTable != null)
                                {
                                    // A pivot table whose source data resolves to an object counts
                                    // as contents even when the sheet holds no stored objects, so
                                    // pivot-rendered views still open the pane.
                                    ISVObject obiObject = (ISVObject)(extraData[0]);
                                    QueryConnection qc = new QueryConnection(obiObject.CustomData);
                                    if (obiObject != null && qc != null)
                                    {
                                        return true;
                                    }
                                }
                            }

                        }
                    }
                    catch (System.Exception ex)
                    {
                        return false;
                    }
                    // Reached only when no sheet matched; control continues to the final return
                    // false.
                    break;
                case OfficeApplications.Word:
                    try
                    {
                        object obj = OfficeInfo.OfficeApplication;
                        Microsoft.Office.Interop.Word.Application word = (Microsoft.Office.Interop.Word.Application)obj;
                        Microsoft.Office.Interop.Word.Document pDoc = word.ActiveDocument;
                        _currentPageCount = 1; // Word Must have only one page.
                        // Word has no page collection here, so the active document itself is
                        // passed as the page.
                        ISVObject[] objs = svOffice.get_SVObjects(pDoc, ID);
                        // A null result and an empty array both mean no contents; only a non-empty
                        // array returns true.
                        if (objs != null)
                        {
                            if (objs.Length > 0)
                            {
                                return true;
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        return false;
                    }
                    break;
                case OfficeApplications.Powerpoint:
                    try
                    {
                        object obj = OfficeInfo.OfficeApplication;
                        Microsoft.Office.Interop.PowerPoint.Application ppint = (Microsoft.Office.Interop.PowerPoint.Application)obj;
                        Microsoft.Office.Interop.PowerPoint.Slides pSlides = ppint.ActivePresentation.Slides;
                        // Every slide is scanned, since slides have no hidden state checked here;
                        // the slide count is stored before the loop.
                        _currentPageCount = pSlides.Count;
                        for (int i = 1; i <= pSlides.Count; i++)
                        {
                            // _Index is 1-based like the other Office collections, matching the
                            // 1..Count loop.
                            Microsoft.Office.Interop.PowerPoint.Slide pSlide = pSlides._Index(i) as Microsoft.Office.Interop.PowerPoint.Slide;
                            ISVObject[] objs = svOffice.get_SVObjects(pSlide, ID);
                            if (objs != null)
                            {
                                if (objs.Length > 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        return false;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// A new PelmelioDocumentContents is created on every call, so its cached dropdown XML
        /// lives only as long as the core keeps that object; null is returned when
        /// DocumentContainOBIEEVIew finds nothing.
        /// </summary>
        public override ISVExtensionDocumentContents GetDocumentContents(object document)
        {

            // If the document does not have any BI content, return null
            if (!DocumentContainOBIEEVIew(document))
            {
                return null;
            }
            return new PelmelioDocumentContents(document);

        }


        #region document contents

        /// <summary>
        /// Supplies the two entries of the contents dropdown from a small XML document built on
        /// first use. The entry id picks the tree: TOC_DOC_CONN_ID leads to a connection tree in
        /// PelmelioDocumentContentsTree.Init, and any other id to the page tree. Names and tooltips
        /// come from resources.
        /// </summary>
        internal class PelmelioDocumentContents : ISVExtensionDocumentContents
        {
            /// <summary>
            /// These ids are both the id attributes written into the dropdown XML and the values
            /// Init compares against; Init tests only TOC_DOC_CONN_ID, so any other id, including
            /// this one, yields the page tree.
            /// </summary>
            public const string TOC_DOC_HIER_ID = "1";
            public const string TOC_DOC_CONN_ID = "2";
            private object m_document;
            /// <summary>
            /// Built once by GetDropdownItemsXMLDoc and reused by every lookup on this object.
            /// </summary>
            private XmlDocument m_DropdownItemsXML = null;

            public PelmelioDocumentContents(object document)
            {
                m_document = document;
            }

            /// <summary>
            /// Builds a new tree for every request, so each time the core asks, the helper maps are
            /// rebuilt from the current document.
            /// </summary>
            ISVConnectionSubtree ISVExtensionDocumentContents.GetDocumentContentsSubtree(string dropdownItemID)
            {
                return new PelmelioDocumentContentsTree(this, dropdownItemID);
            }

            /// <summary>
            /// null: dropdown items carry no actions, so OnDropdownItemAction below never has work.
            /// </summary>
            ActionHookDescriptor[] ISVExtensionDocumentContents.GetDropdownItemActions(string itemID)
            {
                return null;
            }

            stdole.IPictureDisp ISVExtensionDocumentContents.GetDropdownItemIcon(string itemID)
            {
                return null;
            }

            /// <summary>
            /// Reads the indent attribute of the matching item; both items are written with indent
            /// 0, and an unknown id returns 0 because no item is found.
            /// </summary>
            int ISVExtensionDocumentContents.GetDropdownItemIndent(string itemID)
            {
                int indent = 0;
                XmlElement item = GetItemByID(itemID);
                if (item != null)
                {
                    indent = Int32.Parse(item.GetAttribute("indent"));
                }
                return indent;
            }

            /// <summary>
            /// Returns the item's resource-based name, or an empty string for an id that is not in
            /// the XML.
            /// </summary>
            string ISVExtensionDocumentContents.GetDropdownItemName(string itemID)
            {
                string name = "";
                XmlElement item = GetItemByID(itemID);
                if (item != null)
                {
                    name = item.GetAttribute("name");
                }
                return name;
            }

            string[] ISVExtensionDocumentContents.GetDropdownItemNonSelectableParentGroups(string itemID)
            {
                return null;
            }

            /// <summary>
            /// Tooltip text from resources for a known id, empty for any other id.
            /// </summary>
            string ISVExtensionDocumentContents.GetDropdownItemTooltip(string itemID)
            {
                string tooltip = "";
                XmlElement item = GetItemByID(itemID);
                if (item != null)
                {
                    tooltip = item.GetAttribute("tooltip");
                }
                return tooltip;
            }

            /// <summary>
            /// Returns the item ids in document order, so the core receives {"1", "2"}: the page
            /// entry first, then the connection entry.
            /// </summary>
            string[] ISVExtensionDocumentContents.GetDropdownItems()
            {
                XmlDocument doc = GetDropdownItemsXMLDoc();
                if (doc == null)
                {
                    return null;
                }

                // The absolute path matches only item elements directly under the dropdown root,
                // which is where GetDropdownItemsXMLDoc puts both entries.
                XmlNodeList items = doc.SelectNodes("/dropdown/item");
                int count = items.Count;
                string[] arr = new string[count];

                for (int i = 0; i < count; i++)
                {
                    arr[i] = ((XmlElement)items[i]).GetAttribute("id");
                }
                return arr;
            }

            void ISVExtensionDocumentContents.OnDropdownItemAction(string itemID, string actionID)
            {
            }

            /// <summary>
            /// Builds the XML once by string concatenation and caches it. The result has the form
            /// &lt;dropdown&gt;&lt;item id="1" indent="0" name="…" tooltip="…"/&gt;&lt;item id="2"
            /// …/&gt;&lt;/dropdown&gt;. The indent value is opened with "0 and closed by the
            /// leading quote of the next fragment. Resource texts are inserted as they are, so they
            /// must contain no double quote, &lt; or &amp;, or LoadXml throws.
            /// </summary>
            private XmlDocument GetDropdownItemsXMLDoc()
            {
                if (m_DropdownItemsXML == null)
                {
                    string tstDropdown = "<dropdown>";
                    tstDropdown += "<item id=\"" + TOC_DOC_HIER_ID + "\" indent=\"0";
                    tstDropdown += "\" name=\"" + Resources.STR_PELMELIO_TOC_DOC_HIER + "\"";
                    tstDropdown += " tooltip=\"" + Resources.STR_PELMELIO_TOC_TOOLTIP_DOC_HIER + "\"" + "/>";
                    tstDropdown += "<item id=\"" + TOC_DOC_CONN_ID + "\" indent=\"0";
                    tstDropdown += "\" name=\"" + Resources.STR_PELMELIO_TOC_CONNECTION_HIER + "\"";
                    tstDropdown += " tooltip=\"" + Resources.STR_PELMELIO_TOC_TOOLTIP_CONNECTION_HIER + "\"" + "/>";

                    tstDropdown += "</dropdown>";

                    m_DropdownItemsXML = new XmlDocument();
                    m_DropdownItemsXML.LoadXml(tstDropdown);
                }
                return m_DropdownItemsXML;
            }

            /// <summary>
            /// Finds the item whose id attribute equals itemID through an XPath query built by
            /// concatenation; "2" selects the connection entry and an unknown id returns null.
            /// itemID must not contain a double quote, since it is placed inside the query's
            /// quotes.
            /// </summary>
            private XmlElement GetItemByID(string itemID)
            {
                XmlElement ret = null;
                XmlDocument doc = GetDropdownItemsXMLDoc();
                if (doc != null)
                {
                    string strQuery = "//item[@id=\"" + itemID + "\"]";
                    ret = (XmlElement)(doc.SelectSingleNode(strQuery));
                }

                return ret;
            }
        }

        /// <summary>
        /// Serves one tree of the contents pane to the core: children, names, tooltips, icons,
        /// actions and action dispatch. Node ids are a two-letter tag plus a value: DC plus the
        /// document name, PG plus a sheet name or slide id (with ":context" appended in connection
        /// trees), CC plus a connection context, and TV, CV or IV plus an object id. Listing work
        /// is delegated to the TOCTreeDisplayHelper chosen in Init, while actions resolve objects
        /// through that helper's maps.
        /// </summary>
        [ClassInterfaceAttribute(ClassInterfaceType.None)]
        [ComSourceInterfaces(typeof(_ISVConnectionSubtreeEvents))]
        internal class PelmelioDocumentContentsTree : ISVConnectionSubtree
        {
            #region tree view stuff
            /// <summary>
            /// Per-node action that FireAction applies to a single view node or to every view under
            /// a page or connection node.
            /// </summary>
            protected delegate void ActionOnNode(string sNodeGUID);

            /// <summary>
            /// Every tag is exactly two characters because GetNodeGUIDTag takes the first two
            /// characters and GetNodeGUIDVal the rest; a new tag must keep that length or existing
            /// ids would split at the wrong place.
            /// </summary>
            internal const string CONNECTION_TAG = "CC";
            internal const string DOCUMENT_TAG = "DC";
            internal const string PAGE_TAG = "PG";
            internal const string CHARTVIEW_TAG = "CV";
            internal const string TABLEVIEW_TAG = "TV";
            internal const string IMAGEVIEW_TAG = "IV";

            /// <summary>
            /// Action ids returned in the descriptors from GetActions and matched against actionID
            /// in OnAction; the two places must use the same strings.
            /// </summary>
            private const string SELECT_ACTION_ID = "Select";
            private const string REFRESH_ACTION_ID = "Refresh";
            private const string MASK_ACTION_ID = "Mask";
            private const string PROPERTIES_ACTION_ID = "Properties";
            private const string COPY_ACTION_ID = "Copy";
            private const string DELETE_ACTION_ID = "Delete";
            private const string MODIFY_CONNECTION_ACTION_ID = "Modify Connection";
            #endregion tree view stuff

            #region event implementation

            /// <summary>
            /// Chosen by Init from the application type and the dropdown item; it holds the maps
            /// that node lookups, names and tooltips depend on for the life of this tree.
            /// </summary>
            private TOCTreeDisplayHelper _treeDisplayHelper;

            // <remarks>
            // If user clicks "Modify connection" on a table that contains multiple BI objects,
            // store the new connection information so that it gets applied to all BI objects that
            // are affected by the anchor element for the connection action.
            // </remarks>
            string sNewConnection = null;

            private PelmelioDocumentContents m_oDocumentContents;
            private string m_sDropdownItemID;

            /// <summary>
            /// Declared private but exposed to COM through the _ISVConnectionSubtreeEvents source
            /// interface; the Fire_ methods below raise them only when a handler is attached.
            /// </summary>
            private event OnUpdateDropdownItemHandler OnUpdateDropdownItem;
            private event OnAddDropdownItemHandler OnAddDropdownItem;
            private event OnDeleteDropdownItemHandler OnDeleteDropdownItem;
            private event SelectDropdownItemHandler SelectDropdownItem;
            /// <summary>
            /// The null check skips raising the event when nobody has subscribed, since invoking a
            /// null delegate would throw.
            /// </summary>
            public void Fire_OnUpdateDropdownItem(string sNodeGUID)
            {
                if ((OnUpdateDropdownItem != null))
                {
                    OnUpdateDropdownItem(sNodeGUID);
                }
            }

            public void Fire_OnAddDropdownItem(string sNewNodeGUID, string sParentNodeGUID, bool bInsertAbove)
            {
                if ((OnAddDropdownItem != null))
                {
                    OnAddDropdownItem(sNewNodeGUID, sParentNodeGUID, bInsertAbove);
                }
            }

            public void Fire_OnDeleteDropdownItem(string sNodeGUID)
            {
                if ((OnDeleteDropdownItem != null))
                {
                    OnDeleteDropdownItem(sNodeGUID);
                }
            }

            public void Fire_SelectDropdownItem(string sNodeGUID)
            {
                if ((SelectDropdownItem != null))
                {
                    SelectDropdownItem(sNodeGUID);
                }
            }

            #endregion event implementation

            #region Excel Implementation


            /// <summary>
            /// Field initialisers run before the constructor body, so this captures _svcOffice as
            /// it is when the tree is created. The direct cast asks the COM object for
            /// ISVConnOffice4 and throws InvalidCastException if it does not support that
            /// interface.
            /// </summary>
            private ISVConnOffice4 _svoffice4 = (ISVConnOffice4)_svcOffice;

            /// <summary>
            /// The dropdown id has to be stored before Init runs, because Init reads
            /// m_sDropdownItemID to choose between the page helper and the connection helper.
            /// </summary>
            public PelmelioDocumentContentsTree(PelmelioDocumentContents oDocumentContents, string sDropdownItemID)
            {
                m_oDocumentContents = oDocumentContents;
                m_sDropdownItemID = sDropdownItemID;
                Init();
            }

            /// <summary>
            /// Excel, Word and PowerPoint each get a connection helper for TOC_DOC_CONN_ID and
            /// their page helper for any other item. Any other application type leaves
            /// _treeDisplayHelper null. Reading OfficeType here also fills _OfficeAppType, which
            /// later code in this class reads directly.
            /// </summary>
            private void Init()
            {
                switch (PELMELIOExtension.OfficeType)
                {
                    case OfficeApplications.Excel:
                        if (PelmelioDocumentContents.TOC_DOC_CONN_ID == m_sDropdownItemID)
                        {
                            this._treeDisplayHelper = new TOCExcelConnectionTreeDisplayHelper();
                        }
                        else
                        {
                            this._treeDisplayHelper = new TOCExcelTreeDisplayHelper();
                        }
                        break;
                    case OfficeApplications.Word:
                        if (PelmelioDocumentContents.TOC_DOC_CONN_ID == m_sDropdownItemID)
                        {
                            this._treeDisplayHelper = new TOCWordConnectionTreeDisplayHelper();
                        }
                        else
                        {
                            this._treeDisplayHelper = new TOCWordTreeDisplayHelper();
                        }
                        break;
                    case OfficeApplications.Powerpoint:
                        if (PelmelioDocumentContents.TOC_DOC_CONN_ID == m_sDropdownItemID)
                        {
                            this._treeDisplayHelper = new TOCPowerPointConnectionTreeDisplayHelper();
                        }
                        else
                        {
                            this._treeDisplayHelper = new TOCPowerPointTreeDisplayHelper();
                        }
                        break;
                }
            }

            /// <summary>
            /// Gathers every object on page whose query ID equals queryID, so one table wrapper
            /// covers all copies of a query on that page. E.g. tables with query IDs A, A and B on
            /// a sheet give two objects for "A". When the page has no stored objects and the
            /// application is Excel, the page is treated as a Worksheet and the object behind its
            /// pivot table is taken if its query ID matches.
            /// </summary>
            internal ArrayList GetPageSVObjectWithQueryID(object page, string queryID)
            {
                ArrayList objs = new ArrayList();
                // A separate core office object is created for this lookup; only the application
                // type check below goes through _svoffice4.
                ISVConnOffice2 svOffice = (ISVConnOffice2)new SVConnOfficeClass();
                ISVObject[] arrSVObjs = svOffice.get_SVObjects(page, ID);
                if (arrSVObjs == null || arrSVObjs.Length == 0)
                {
                    //if no objects found and it is excel, we will try to get pivot table and extra data by pivot
                    if (((object)this._svoffice4.GetOfficeApplication() as Microsoft.Office.Interop.Excel.Application) != null)
                    {
                        Microsoft.Office.Interop.Excel.Worksheet oSheet = (Microsoft.Office.Interop.Excel.Worksheet)page;

                        object[] extraData = null;
                        Utility.GetPivotSourceTable(oSheet, ref extraData);
                        ISVObject svObj3 = (ISVObject)(extraData[0]);
                        QueryConnection qc = new QueryConnection(svObj3.CustomData);
                        if (queryID == qc.ID)
                        {
                            objs.Add(svObj3);
                        }
                    }
                    // May return an empty list when neither stored objects nor a matching pivot
                    // source exist; callers pass it on to the table wrapper unchanged.
                    return objs;
                }

                foreach (ISVObject svObj in arrSVObjs)
                {
                    QueryConnection qc = new QueryConnection(svObj.CustomData);
                    if (queryID == qc.ID)
                    {
                        objs.Add(svObj);
                    }
                }
                return objs;
            }

            /// <summary>
            /// Builds the view wrapper behind one view node for refresh and mask; the list holds
            /// zero or one wrapper. The tag picks the lookup on the node's page, and other tags
            /// give an empty list. A chart wrapper is first built from the chart alone to collect
            /// its related objects, and a second wrapper is then built from the query data and that
            /// list.
            /// </summary>
            private ArrayList GetBIObjectArr(string sNodeGUID)
            {
                string strTag = GetNodeGUIDTag(sNodeGUID);
                string sNodeGUIDVal = GetNodeGUIDVal(sNodeGUID);
                BIViewBase oBIView = null;
                ArrayList oBIObjectArr = new ArrayList();
                switch (strTag)
                {
                    case TABLEVIEW_TAG:
                        {
                            // GetParentDoc reads the helper's id-to-page map, so the node must
                            // have been listed by GetNodeChildren first; an unmapped id throws
                            // KeyNotFoundException.
                            object page = _treeDisplayHelper.GetParentDoc(sNodeGUIDVal);
                            ISVObject svObj = _svoffice4.get_table(page, sNodeGUIDVal) as ISVObject;
                            // In Excel, a table node whose id the core does not know may belong to
                            // a pivot-rendered view, so the sheet's pivot source object stands in
                            // for it.
                            if (svObj == null && ((object)this._svoffice4.GetOfficeApplication() as Microsoft.Office.Interop.Excel.Application) != null)
                            {
                                Microsoft.Office.Interop.Excel.Worksheet oSheet = (Microsoft.Office.Interop.Excel.Worksheet)page;
                                object[] extraData = null;
                                Utility.GetPivotSourceTable(oSheet, ref extraData);
                                if (extraData != null)
                                {
                                    svObj = (ISVObject)(extraData[0]);
                                }
                            }

                            if (svObj != null)
                            {
                                QueryConnection oQC = new QueryConnection(svObj.CustomData);
                                // The table wrapper gets every object on the page that shares the
                                // query, so refreshing one table node updates all of that query's
                                // copies on the page.
                                oBIView = new BITableView(PELMELIOExtension._provider.GetPELMELIOServiceManager(oQC.ConnectionContext, true), oQC, GetPageSVObjectWithQueryID(page, oQC.ID));
                                oBIObjectArr.Add(oBIView);
                            }
                        }
                        break;
                    case CHARTVIEW_TAG:
                        {
                            object page = _treeDisplayHelper.GetParentDoc(sNodeGUIDVal);
                            ISVObject svObj = _svoffice4.get_Chart(page, sNodeGUIDVal) as ISVObject;
                            if (svObj != null)
                            {
                                QueryConnection oQC = new QueryConnection(svObj.CustomData);
                                oBIView = new BIChart(PELMELIOExtension._provider.GetPELMELIOServiceManager(oQC.ConnectionContext, true), svObj as ISVChart);

                                // Related objects come from the chart-only wrapper, and the
                                // wrapper added to the list is the second one, which carries both
                                // the query data and those objects.
                                ArrayList relatedObjs = oBIView.GetAllRelatedObjects();
                                BIChart newChart = new BIChart(PELMELIOExtension._provider.GetPELMELIOServiceManager(oQC.ConnectionContext, true), oQC, relatedObjs);
                                oBIObjectArr.Add(newChart);
                            }
                        }
                        break;
                    case IMAGEVIEW_TAG:
                        {
                            object page = _treeDisplayHelper.GetParentDoc(sNodeGUIDVal);
                            ISVObject svObj = _svoffice4.get_Image(page, sNodeGUIDVal) as ISVObject;
                            if (svObj != null)
                            {
                                QueryConnection oQC = new QueryConnection(svObj.CustomData);
                                oBIView = new BIChartImage(PELMELIOExtension._provider.GetPELMELIOServiceManager(oQC.ConnectionContext, true), svObj as ISVImage);
                                oBIObjectArr.Add(oBIView);
                            }
                        }
                        break;
                    default:
                        break;
                }
                return oBIObjectArr;
            }
            /// <summary>
            /// Like GetBIObjectArr, but returns the wrapper itself and hands back the object it
            /// resolved through svObj; page, document and connection tags return null with svObj
            /// null. Table wrappers receive all same-query objects on the page, chart and image
            /// wrappers only the node's own object. Fire_OnDeleteNode and Fire_OnPropertiesNode use
            /// it.
            /// </summary>
            private BIViewBase GetBIObject(string sNodeGUID, out ISVObject svObj)
            {
                string strTag = GetNodeGUIDTag(sNodeGUID);
                string sNodeGUIDVal = GetNodeGUIDVal(sNodeGUID);
                BIViewBase oBIView = null;
                svObj = null;
                switch (strTag)
                {
                    case TABLEVIEW_TAG:
                        {
                            object page = _treeDisplayHelper.GetParentDoc(sNodeGUIDVal);
                            ISVObject svObj3 = _svoffice4.get_table(page, sNodeGUIDVal) as ISVObject;
                            if (svObj3 == null && ((object)this._svoffice4.GetOfficeApplication() as Microsoft.Office.Interop.Excel.Application) != null)
                            {
                                Microsoft.Office.Interop.Excel.Worksheet oSheet = (Microsoft.Office.Interop.Excel.Worksheet)page;
                                object[] extraData = null;
                                Utility.GetPivotSourceTable(oSheet, ref extraData);
                                if (extraData != null)
                                {
                                    svObj3 = (ISVObject)(extraData[0]);
                                }
                            }
                            // svObj is set only after a table or pivot source object has been
                            // found, so a caller that gets a null wrapper for a table node also
                            // gets a null svObj.
                            if (svObj3 != null)
                            {
                                svObj = svObj3;
                                QueryConnection oQC = new QueryConnection(svObj3.CustomData);
                                oBIView = new BITableView(PELMELIOExtension._provider.GetPELMELIOServiceManager(oQC.ConnectionContext, true), oQC, this.GetPageSVObjectWithQueryID(page, oQC.ID));
                            }
                        }
                        break;
                    case CHARTVIEW_TAG:
                        {
                            object page = _treeDisplayHelper.GetParentDoc(sNodeGUIDVal);
                            svObj = _svoffice4.get_Chart(page, sNodeGUIDVal) as ISVObject;
                            QueryConnection oQC = new QueryConnection(svObj.CustomData);
                            oBIView = new BIChart(PELMELIOExtension._provider.GetPELMELIOServiceManager(oQC.ConnectionContext, true), svObj as ISVChart);
                        }
                        break;
                    case IMAGEVIEW_TAG:
                        {
                            object page = _treeDisplayHelper.GetParentDoc(sNodeGUIDVal);
                            svObj = _svoffice4.get_Image(page, sNodeGUIDVal) as ISVObject;
                            QueryConnection oQC = new QueryConnection(svObj.CustomData);
                            oBIView = new BIChartImage(PELMELIOExtension._provider.GetPELMELIOServiceManager(oQC.ConnectionContext, true), svObj as ISVImage);
                        }
                        break;
                    default:
                        break;
                }
                return oBIView;
            }
            /// <summary>
            /// Looks the node's object up by id on its mapped page whatever the tag, so it serves
            /// tables, charts and images alike; the result is null when the core finds no object
            /// with that id.
            /// </summary>
            private ISVObject GetISVObject(string sNodeGUID)
            {
                string strTag = GetNodeGUIDTag(sNodeGUID);
                string sNodeGUIDVal = GetNodeGUIDVal(sNodeGUID);
                object page = _treeDisplayHelper.GetParentDoc(sNodeGUIDVal);
                ISVObject svObj = _svoffice4.get_SVObject(page, sNodeGUIDVal);
                return svObj;

            }
            /// <summary>
            /// Refreshes the views behind one view node. The node's page is passed to
            /// GetPageActivationHelper before any view is refreshed. Failures are traced and shown
            /// in a message box instead of propagating, so when FireAction runs this for every view
            /// under a connection, one failing view shows its error and the loop goes on with the
            /// next.
            /// </summary>
            protected void RefreshSVObject(string sNodeGUID)
            {
                // Used only for tracing the error paths below.
                ISVConnector connector = new SVConnectorClass();
                try
                {
                    string sNodeGUIDVal = GetNodeGUIDVal(sNodeGUID);

                    Utility.PageActivationHelper page = this._treeDisplayHelper.GetPageActivationHelper(_treeDisplayHelper.GetParentDoc(sNodeGUIDVal));
                    ArrayList oBIObjectArr = GetBIObjectArr(sNodeGUID);
                    if (oBIObjectArr != null && oBIObjectArr.Count > 0)
                    {
                        foreach (BIViewBase oBIView in oBIObjectArr)
                        {
                            oBIView.Refresh();
                        }
                    }
                }
                catch (PELMELIOException jbEx)
                {
                    // A PELMELIOException supplies its own formatted message; other exceptions
                    // below trace the message together with the stack trace but show only the
                    // message.
                    string errmessage = jbEx.ExceptionMessage();
                    connector.Trace(errmessage, TraceLevel.TRACE_ERROR);
                    Utility.ShowMessage(errmessage, Resources.STR_PELMELIO_ERROR_CAPTION,
                          System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    string errmessage2 = ex.Message;
                    connector.Trace(errmessage2 + ex.StackTrace, TraceLevel.TRACE_ERROR);
                    Utility.ShowMessage(errmessage2, Resources.STR_PELMELIO_ERROR_CAPTION,
                          System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            /// <summary>
            /// FireAction expands page and connection nodes, so one refresh request on a connection
            /// node refreshes every view listed under it.
            /// </summary>
            public void Fire_OnRefreshNode(string sNodeGUID)
            {
                FireAction(sNodeGUID, new ActionOnNode(this.RefreshSVObject));
            }

            /// <summary>
            /// Masks the views behind one node. A view rendered as an Excel pivot is handled
            /// through its sheet's pivot source: the sheet name is the part of destinationSheetName
            /// before the first '|', e.g. "Sales|x" gives "Sales", and a value without '|' is used
            /// whole. SecureForExcelPivot is followed by RefreshTable so the pivot shows the masked
            /// data. Other views call Secure. Exceptions are not caught here and reach the caller.
            /// </summary>
            protected void SecureSVObject(string sNodeGUID)
            {
                string sNodeGUIDVal1 = GetNodeGUIDVal(sNodeGUID);
                Utility.PageActivationHelper page = this._treeDisplayHelper.GetPageActivationHelper(_treeDisplayHelper
                    .GetParentDoc(sNodeGUIDVal1));
                ArrayList oBIObjectArr = GetBIObjectArr(sNodeGUID);
                if (oBIObjectArr != null && oBIObjectArr.Count > 0)
                {
                    foreach (BIViewBase oBIView in oBIObjectArr)
                    {
                        if (oBIView.PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelPivot)
                        {
                            object[] extraData = null;

                            Microsoft.Office.Interop.Excel.PivotTable pivTable = Utility.GetPivotSourceTable(oBIView.PELMELIOQueryConnection.viewLocation.destinationSheetName.Split('|')[0], ref extraData);
                            if (pivTable != null && extraData != null)
                            {
                                ISVObject obiObject = (ISVObject)(extraData[0]);
                                QueryConnection qc = new QueryConnection(obiObject.CustomData);
                                BITableView bitable = new BITableView(PELMELIOExtension._provider.GetPELMELIOServiceManager(qc.ConnectionContext, true), qc, new ArrayList() { obiObject });
                                bitable.SecureForExcelPivot();
                                pivTable.RefreshTable();
                                // Only the pivot source object fetched here is released; the
                                // wrappers from GetBIObjectArr are not touched.
                                Utility.SafeComRelease((object)obiObject);
                            }
                        }
                        else
                        {
                            oBIView.Secure();
                        }
                    }
                }
            }
            /// <summary>
            /// Runs SecureSVObject through FireAction, so a connection or page node masks each view
            /// beneath it.
            /// </summary>
            public void Fire_OnSecureNode(string sNodeGUID)
            {
                FireAction(sNodeGUID, new ActionOnNode(this.SecureSVObject));
            }
            /// <summary>
            /// Page and document nodes are ignored. For a view node, after a Yes answer, every
            /// object in the document with the node's query ID is deleted and the core is asked to
            /// rebuild the contents. When the core knows no object with the node's id and the view
            /// is an Excel pivot, the pivot source object is deleted instead, the pivot is cleared
            /// with its filters, the sheet's used range is deleted, and the method returns without
            /// rebuilding the contents.
            /// </summary>
            public void Fire_OnDeleteNode(string sNodeGUID)
            {
                string strTag = GetNodeGUIDTag(sNodeGUID);
                string sNodeGUIDVal = GetNodeGUIDVal(sNodeGUID);
                switch (strTag)
                {
                    case PAGE_TAG:
                    case DOCUMENT_TAG:
                        break;
                    default:
                        {
                            Utility.PageActivationHelper page = this._treeDisplayHelper.GetPageActivationHelper(_treeDisplayHelper
                                    .GetParentDoc(sNodeGUIDVal));
                            string nodeguid = GetNodeGUIDVal(sNodeGUID);
                            if (MessageBoxCultured.Show(Resources.STR_PELMELIO_DELETE_ARE_YOU_SURE, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_DELETE, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                            {
                                // The object is looked up by id with no page given; a null result
                                // is what sends a pivot-rendered view down the pivot branch below.
                                ISVObject obiObject = _svoffice4.get_SVObject(null, nodeguid);
                                if (obiObject == null)
                                {
                                    BIViewBase viewObj = GetBIObject(sNodeGUID, out obiObject);
                                    if (viewObj != null && viewObj.PELMELIOQueryConnection.RenderFormat == RenderFormat.ExcelPivot)
                                    {
                                        object[] extraData = null;
                                        string sheetName = viewObj.PELMELIOQueryConnection.viewLocation.destinationSheetName.Split('|')[0];

                                        // Init has already read OfficeType, which stored the
                                        // application type in this field, so the comparison sees
                                        // the real type.
                                        if (_OfficeAppType == OfficeApplications.Excel)
                                        {
                                            Microsoft.Office.Interop.Excel.PivotTable pivTable = Utility.GetPivotSourceTable(sheetName, ref extraData);
                                            if (pivTable != null)
                                            {
                                                ISVObject obiObject2 = (ISVObject)(extraData[0]);
                                                ISVObject2 obj2 = (ISVObject2)obiObject2;
                                                ISVConnOffice2 svOffice = (ISVConnOffice2)new SVConnOfficeClass();
                                                svOffice.DeleteSVObject(obiObject2.ID);
                                                pivTable.ClearTable();
                                                pivTable.ClearAllFilters();
                                                Microsoft.Office.Interop.Excel.Application excel = (Microsoft.Office.Interop.Excel.Application)(OfficeInfo.OfficeApplication);
                                                ((Microsoft.Office.Interop.Excel.Worksheet)excel.Worksheets[sheetName]).UsedRange.Delete(System.Type.Missing);
                                                // Returns straight after clearing the sheet, so
                                                // UpdateDocumentContents below is not called for
                                                // this path.
                                                return;
                                            }
                                        }
                                    }

                                }
                                // Only the query ID of the found object is used: it selects which
                                // objects below are deleted.
                                QueryConnection qc = new QueryConnection(obiObject.CustomData);
                                // All objects under ID are fetched with no page, and each one
                                // whose query ID matches is deleted. E.g. three tables from query
                                // Q on two sheets are all removed by deleting one of their nodes.
                                ISVObject[] oSVObjectArr = _svoffice4.get_SVObjects(null, ID);
                                foreach (ISVObject svObj in oSVObjectArr)
                                {
                                    ISVObject2 obj = svObj as ISVObject2;
                                    QueryConnection qc2 = new QueryConnection(obj.CustomData);
                                    if (qc.ID == qc2.ID)
                                    {
                                        obj.Delete();
                                    }
                                }

                                // Asks the core to rebuild the contents so the deleted views
                                // disappear from the tree.
                                _svoffice4.UpdateDocumentContents(ID);
                            }
                        }
                        break;
                }
            }

            public void Fire_OnCopyNode(string sNodeGUID)
            {
            }

            /// <summary>
            /// Lets the user pick a new connection context and writes it into the stored data of
            /// the affected views. In the Excel pivot case, when the core knows no object with the
            /// node's id, the pivot source object is rewritten directly and the prompt is shown for
            /// that object alone. Otherwise the first view processed in one
            /// Fire_OnModifyConnectionNode run prompts and stores the result in sNewConnection, and
            /// every later view reuses it, so one prompt covers a whole connection or page node.
            /// </summary>
            protected void ModifySVObjectConnection(string sNodeGUID)
            {
                string nodeGUIDval = GetNodeGUIDVal(sNodeGUID);
                Utility.PageActivationHelper page = this._treeDisplayHelper.GetPageActivationHelper(_treeDisplayHelper
                    .GetParentDoc(nodeGUIDval));
                if (_svoffice4.get_SVObject(null, nodeGUIDval) == null)
                {
                    object[] extraData = null;

                    // Init has already filled _OfficeAppType through OfficeType, so this test sees
                    // the real application type.
                    if (_OfficeAppType == OfficeApplications.Excel)
                    {
                        Microsoft.Office.Interop.Excel.Worksheet oSheet = (Microsoft.Office.Interop.Excel.Worksheet)(_treeDisplayHelper
                                                        .GetParentDoc(nodeGUIDval));
                        Microsoft.Office.Interop.Excel.PivotTable pivTable = Utility.GetPivotSourceTable(oSheet.Name, ref extraData);

                        if (pivTable != null)
                        {
                            ISVObject2 obiObject2 = (ISVObject2)(extraData[0]);
                            QueryConnection qc2 = new QueryConnection(obiObject2.CustomData);
                            string newcontext3 = _provider.ModifyConnectionContext(qc2.ConnectionContext);
                            qc2.ConnectionContext = newcontext3;
                            // The updated query data is serialised back into CustomData; this
                            // write is what stores the new context with the document.
                            obiObject2.CustomData = qc2.Serialize();
                            return;
                        }
                    }
                }
                ISVObject3 svObj = GetISVObject(sNodeGUID) as ISVObject3;
                if (svObj != null)
                {
                    // Any exception in this block is caught and ignored, so objects already
                    // rewritten keep the new context while the remaining ones keep the old.
                    try
                    {
                        QueryConnection qc = new QueryConnection(svObj.CustomData);
                        if (sNewConnection == null)
                        {
                            sNewConnection = _provider.ModifyConnectionContext(qc.ConnectionContext);
                        }
                        // Apply the new connection to every object that shares this query.
                        List<string> viewObjIds = _treeDisplayHelper.GetSVObjectsFromQueryID(this._treeDisplayHelper.GetParentDoc(svObj.ID), qc.ID);
                        // The list comes from the helper's map for the object's page and query;
                        // when that query is not mapped for the page the list is null and no
                        // object is rewritten, not even the node's own.
                        if (viewObjIds != null)
                        {
                            for (int i = 0; i < viewObjIds.Count; i++)
                            {
                                string id = viewObjIds[i];
                                // Each id is looked up again with no page, and its own query data
                                // is kept except for the connection context, which is replaced.
                                svObj = _svoffice4.get_SVObject(null, id) as ISVObject3;
                                if (svObj != null)
                                {
                                    qc = new QueryConnection(svObj.CustomData);
                                    qc.ConnectionContext = sNewConnection;
                                    svObj.CustomData = qc.Serialize();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }

            /// <summary>
            /// Runs the action on every child of a page node as the helper lists them; the sort
            /// flag from GetNodeChildren is not used.
            /// </summary>
            protected void ForeachObjectsInSheet(string sheetNode, ActionOnNode action)
            {
                bool bSort = false;
                string[] viewNodes = _treeDisplayHelper.GetNodeChildren(sheetNode, out bSort);
                foreach (string nodeID in viewNodes)
                {
                    action(nodeID);
                }
            }
            /// <summary>
            /// In Word, a connection's children are view nodes, so the action runs on them
            /// directly. In Excel and PowerPoint they are page nodes of the form
            /// PG&lt;page&gt;:&lt;context&gt;, so each one is expanded again through
            /// ForeachObjectsInSheet to reach the views.
            /// </summary>
            protected void ForeachObjectsInConnection(string sNodeGUID, ActionOnNode action)
            {
                bool bSort = false;
                string[] pageNodes = _treeDisplayHelper.GetNodeChildren(sNodeGUID, out  bSort);
                if (OfficeApplications.Word == PELMELIOExtension.OfficeType)
                {
                    foreach (string viewGUID in pageNodes)
                    {
                        action(viewGUID);
                    }
                }
                else
                {
                    foreach (string pageGUID in pageNodes)
                    {
                        ForeachObjectsInSheet(pageGUID, action);
                    }
                }
            }
            /// <summary>
            /// Expands a node into the views an action should touch. E.g. a CC node whose context
            /// has views on two sheets yields two PG nodes, and the action runs once per distinct
            /// query listed on each; a PG node runs it for its own views, and any other node,
            /// including a view node, runs it once on itself.
            /// </summary>
            protected void FireAction(string sNodeGUID, ActionOnNode action)
            {
                string strTag = GetNodeGUIDTag(sNodeGUID);
                switch (strTag)
                {
                    case CONNECTION_TAG:
                        ForeachObjectsInConnection(sNodeGUID, action);
                        break;
                    case PAGE_TAG:
                        ForeachObjectsInSheet(sNodeGUID, action);
                        break;
                    default:
                        action(sNodeGUID);
                        break;
                }


            }
            public void Fire_OnModifyConnectionNode(string sNodeGUID)
            {
                //Just make sure that we don't use some old connection info
                // for this operation.
                sNewConnection = null;
                // Runs ModifySVObjectConnection on every view under the node; clearing
                // sNewConnection first means the first view prompts and the rest reuse that
                // answer.
                FireAction(sNodeGUID, new ActionOnNode(this.ModifySVObjectConnection));
                // Rebuilding the contents afterwards lets connection trees regroup views under
                // their new context.
                _svoffice4.UpdateDocumentContents(ID);
            }
            /// <summary>
            /// Selects every object on the node's page that shares the node's query ID, in the
            /// order AddObjectToMaps recorded them: Select is called with false for the first and
            /// true for each later one. When the query is not mapped for that page, only the node's
            /// object is selected. Exceptions are ignored.
            /// </summary>
            public void Fire_OnSelectNode(string sNodeGUID)
            {
                string nodeGUIDval = GetNodeGUIDVal(sNodeGUID);
                Utility.PageActivationHelper page = this._treeDisplayHelper.GetPageActivationHelper(_treeDisplayHelper
                    .GetParentDoc(nodeGUIDval));
                ISVObject3 svObj = GetISVObject(sNodeGUID) as ISVObject3;
                if (svObj != null)
                {
                    try
                    {
                        QueryConnection qc = new QueryConnection(svObj.CustomData);
                        List<string> viewObjIds = _treeDisplayHelper.GetSVObjectsFromQueryID(_treeDisplayHelper.GetParentDoc(svObj.ID), qc.ID);
                        if (viewObjIds != null)
                        {
                            for (int i = 0; i < viewObjIds.Count; i++)
                            {
                                string id = viewObjIds[i];
                                svObj = _svoffice4.get_SVObject(null, id) as ISVObject3;
                                if (svObj != null)
                                {
                                    if (i == 0)
                                    {
                                        svObj.Select(false);
                                    }
                                    else
                                    {
                                        svObj.Select(true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            svObj.Select(false);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            /// <summary>
            /// Opens the properties view for a view node; page, document and connection nodes
            /// produce no wrapper and return at once.
            /// </summary>
            public void Fire_OnPropertiesNode(string sNodeGUID)
            {

                string strTag = GetNodeGUIDTag(sNodeGUID);
                ISVObject svObj;
                BIViewBase oBIView = GetBIObject(sNodeGUID, out svObj);

                if (oBIView == null)
                {
                    return;
                }

                // The service manager is fetched again from the resolved object's own connection
                // context and handed to ShowViewProperties together with that object and the
                // wrapper.
                QueryConnection bbobj = new QueryConnection(svObj.CustomData);
                Utility.ShowViewProperties(_provider.GetPELMELIOServiceManager(bbobj.ConnectionContext, true), svObj, oBIView);
            }

            /// <summary>
            /// The tag is the first two characters, e.g. "TV123" gives "TV". A string shorter than
            /// two characters throws ArgumentOutOfRangeException, which is why the helpers test for
            /// the empty root id before calling this.
            /// </summary>
            internal static String GetNodeGUIDTag(String nodeGUID)
            {
                return nodeGUID.Substring(0, 2);
            }

            /// <summary>
            /// Everything after the tag, e.g. "TV123" gives "123" and "PGSheet1:ctx" gives
            /// "Sheet1:ctx"; for connection-tree page nodes the caller still has to split off the
            /// context.
            /// </summary>
            internal static String GetNodeGUIDVal(String nodeGUID)
            {
                return nodeGUID.Substring(2);
            }

            /// <summary>
            /// The helper returns null where nothing can be listed, e.g. when the application has
            /// no open workbook, presentation or document.
            /// </summary>
            public string[] GetNodeChildren(string nodeGUID, out bool bSort)
            {
                return _treeDisplayHelper.GetNodeChildren(nodeGUID, out bSort);
            }

            /// <summary>
            /// Only view nodes are leaves; document, page and connection nodes may have children.
            /// </summary>
            public bool IsLeafNode(string nodeGUID)
            {
                string strTag = GetNodeGUIDTag(nodeGUID);
                if (TABLEVIEW_TAG == strTag || CHARTVIEW_TAG == strTag || IMAGEVIEW_TAG == strTag)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// No parent is reported for any node; the tree is built top-down through
            /// GetNodeChildren only.
            /// </summary>
            public string GetNodeParent(string nodeGUID)
            {
                return "";
            }

            public string GetNodeName(string nodeGUID)
            {
                return _treeDisplayHelper.GetNodeName(nodeGUID);
            }

            public string GetNodeTooltip(string nodeGUID)
            {
                return _treeDisplayHelper.GetNodeToolTip(nodeGUID);
            }

            public NodeID4MRU GetMRUNodeID(string nodeGUID)
            {
                return (NodeID4MRU)1;
            }

            /// <summary>
            /// Pure green (0, 255, 0) pixels become transparent; the bitmap passed in is changed in
            /// place and returned as an Image.
            /// </summary>
            public System.Drawing.Image MakeTransparent(System.Drawing.Bitmap image)
            {
                image.MakeTransparent(System.Drawing.Color.FromArgb(0, 255, 0));
                return image;
            }

            /// <summary>
            /// Image nodes share the chart icon; connection nodes get the connection bitmap and
            /// every other tag, document and page included, the document bitmap, both made
            /// transparent before conversion to an IPictureDisp.
            /// </summary>
            public stdole.IPictureDisp GetNodeIcon(string nodeGUID)
            {
                System.Drawing.Image icon = null;
                string strTag = GetNodeGUIDTag(nodeGUID);
                switch (strTag)
                {
                    case TABLEVIEW_TAG:
                        icon = Resources.TreeTable;
                        break;
                    case CHARTVIEW_TAG:
                        icon = Resources.TreeChart;
                        break;
                    case IMAGEVIEW_TAG:
                        icon = Resources.TreeChart;
                        break;
                    case CONNECTION_TAG:
                        icon = MakeTransparent(Resources.connection);
                        break;
                    default:
                        icon = MakeTransparent(Resources.Document);
                        break;
                }
                return CConnectionTree.PictureConverter.ImageToPictureDisp(icon);
            }

            /// <summary>
            /// Chooses the menu for a node by tag: none for documents; modify connection, refresh
            /// and mask for connections; select, refresh and mask for pages; and properties,
            /// refresh, delete, mask, select and modify connection for views.
            /// </summary>
            public ActionHookDescriptor[] GetActions(string nodeGUID)
            {
                string strTag = nodeGUID.Substring(0, 2);
                ActionHookDescriptor[] actions = null;
                switch (strTag)
                {
                    case DOCUMENT_TAG:
                        actions = null;
                        break;
                    case CONNECTION_TAG:
                        actions = new ActionHookDescriptor[]
                        {
                            CConnectionTree.CreateAction(MODIFY_CONNECTION_ACTION_ID, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_MODIFY_VIEW_CONN, Resources.STR_PELMELIO_TOC_ACTION_TOOLTIP_MODIFY_VIEW_CONN, false, false, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_MODIFY_VIEW_CONN, false),
                            CConnectionTree.CreateAction(REFRESH_ACTION_ID, Resources.STR_PELMELIO_RIBBON_REFRESH, Resources.STR_PELMELIO_TOC_ACTION_TOOLTIP_REFRESH, true, false, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_REFRESH, false),
                            CConnectionTree.CreateAction(MASK_ACTION_ID, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_MASKSHEET, Resources.STR_PELMELIO_TOC_ACTION_TOOLTIP_MASK, false, false, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_MASK, false)
                        };
                        break;
                    case PAGE_TAG:
                        {
                            List<ActionHookDescriptor> pageActions = new List<ActionHookDescriptor>();
                            // Only connection-tree page ids contain ':'; since every page id
                            // starts with "PG", a colon there is at index 2 or later, so > 0
                            // separates the two trees and offers modify connection only in the
                            // connection tree.
                            if (nodeGUID.IndexOf(":") > 0)
                            {
                                pageActions.Add(CConnectionTree.CreateAction(MODIFY_CONNECTION_ACTION_ID, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_MODIFY_VIEW_CONN, Resources.STR_PELMELIO_TOC_ACTION_TOOLTIP_MODIFY_VIEW_CONN, false, false, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_MODIFY_VIEW_CONN, false));
                            }
                            pageActions.Add(CConnectionTree.CreateAction(SELECT_ACTION_ID, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_SELECT, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_SELECT, true, false, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_SELECT, true));
                            pageActions.Add(CConnectionTree.CreateAction(REFRESH_ACTION_ID, Resources.STR_PELMELIO_RIBBON_REFRESH, Resources.STR_PELMELIO_TOC_ACTION_TOOLTIP_REFRESH, true, false, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_REFRESH, false));
                            pageActions.Add(CConnectionTree.CreateAction(MASK_ACTION_ID, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_MASKSHEET, Resources.STR_PELMELIO_TOC_ACTION_TOOLTIP_MASK, false, false, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_MASK, false));
                            actions = pageActions.ToArray();
                        }
                        break;
                    default:
                        actions = new ActionHookDescriptor[]
                        {
                            CConnectionTree.CreateAction(PROPERTIES_ACTION_ID, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_PROPERTIES, Resources.STR_PELMELIO_TOC_ACTION_TOOLTIP_PROPERTIES, true, false, Resources.STR_PELMELIO_ACT_CAPTION_ANALYSIS_PROP, true),
                            CConnectionTree.CreateAction(REFRESH_ACTION_ID, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_REFRESH, Resources.STR_PELMELIO_TOC_ACTION_TOOLTIP_REFRESH, true, false, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_REFRESH, false),
                            CConnectionTree.CreateAction(DELETE_ACTION_ID, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_DELETE, Resources.STR_PELMELIO_TOC_ACTION_TOOLTIP_DELETE, false, false, Resources.STR_PELMELIO_RIBBON_DELETE_VIEW, false),
                            CConnectionTree.CreateAction(MASK_ACTION_ID, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_MASKSHEET, Resources.STR_PELMELIO_TOC_ACTION_TOOLTIP_MASK, false, false, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_MASK, false),
                            CConnectionTree.CreateAction(SELECT_ACTION_ID, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_SELECT, Resources.STR_PELMELIO_TOC_ACTION_TOOLTIP_SELECT, false, false, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_SELECT, false),
                            CConnectionTree.CreateAction(MODIFY_CONNECTION_ACTION_ID, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_MODIFY_VIEW_CONN, Resources.STR_PELMELIO_TOC_ACTION_TOOLTIP_MODIFY_VIEW_CONN, false, false, Resources.STR_PELMELIO_TOC_ACTION_CAPTION_MODIFY_VIEW_CONN, false)
                        };
                        break;
                }
                return actions;
            }

            /// <summary>
            /// Runs a chosen action. Document nodes do nothing. Page nodes of the page tree act on
            /// the whole page through the static refresh and mask operations. All other nodes,
            /// including connection-tree pages, go to the Fire_ methods, which use FireAction to
            /// reach the views.
            /// </summary>
            public void OnAction(string nodeGUID, string actionID)
            {
                string strTag = nodeGUID.Substring(0, 2);
                if (strTag == DOCUMENT_TAG)
                {
                    return;
                }

                // Page nodes of the document tree act on the whole page
                if (strTag == PAGE_TAG && nodeGUID.IndexOf(":") < 0)
                {
                    // With false, the static operations work on a single null page rather than
                    // this sheet or slide, so the page is passed to GetPageActivationHelper before
                    // the operation runs.
                    if (actionID == REFRESH_ACTION_ID)
                    {
                        _treeDisplayHelper.GetPageActivationHelper(_treeDisplayHelper.GetPageObject(nodeGUID));
                        PELMELIOExtension._svcOffice_RefreshOperation(false, "", "");
                    }
                    else if (actionID == MASK_ACTION_ID)
                    {
                        _treeDisplayHelper.GetPageActivationHelper(_treeDisplayHelper.GetPageObject(nodeGUID));
                        PELMELIOExtension._svcOffice_SecureOperation(false);
                    }
                    else if (actionID == SELECT_ACTION_ID)
                    {
                        // For select, the page is only passed to GetPageActivationHelper; no
                        // object selection follows.
                        _treeDisplayHelper.GetPageActivationHelper(_treeDisplayHelper.GetPageObject(nodeGUID));
                    }
                    return;
                }

                switch (actionID)
                {
                    case REFRESH_ACTION_ID:
                        Fire_OnRefreshNode(nodeGUID);
                        break;
                    case DELETE_ACTION_ID:
                        Fire_OnDeleteNode(nodeGUID);
                        break;
                    case MASK_ACTION_ID:
                        Fire_OnSecureNode(nodeGUID);
                        break;
                    case PROPERTIES_ACTION_ID:
                        Fire_OnPropertiesNode(nodeGUID);
                        break;
                    case SELECT_ACTION_ID:
                        Fire_OnSelectNode(nodeGUID);
                        break;
                    case MODIFY_CONNECTION_ACTION_ID:
                        Fire_OnModifyConnectionNode(nodeGUID);
                        break;
                }
            }

            #region tree abstract
            /// <summary>
            /// Base for the per-application tree helpers. Listing children fills three maps: object
            /// id to parsed query data (for names and tooltips), object id to its page object (for
            /// GetParentDoc), and page name to query ID to object ids (for selection and connection
            /// changes). The shown code only adds entries, so they grow for the life of the helper.
            /// </summary>
            public abstract class TOCTreeDisplayHelper
            {
                protected Dictionary<string, QueryConnection> _mapSVObjID2CustomData = new Dictionary<string, QueryConnection>();
                protected Dictionary<string, object> _mapGUIDToParentDoc = new Dictionary<string, object>();
                // Map pages to QueryIDs to SVObject
                protected Dictionary<string, Dictionary<string, List<string>>> _mapQueryIDToObjectID = new Dictionary<string, Dictionary<string, List<string>>>();
                /// <summary>
                /// The id must have been mapped while listing children; otherwise the dictionary
                /// indexer throws KeyNotFoundException.
                /// </summary>
                internal object GetParentDoc(string guid)
                {
                    return _mapGUIDToParentDoc[guid];
                }


                /// <summary>
                /// Keyed by page name, so two pages with the same name share one entry. Returns the
                /// ids of every object on that page with the query ID, e.g. ["o1", "o2"], or null
                /// when the page or query was never mapped.
                /// </summary>
                internal List<string> GetSVObjectsFromQueryID(object page, string queryID)
                {
                    string pageName = this.GetPageName(page);
                    if (_mapQueryIDToObjectID.ContainsKey(pageName) &&
                        _mapQueryIDToObjectID[pageName].ContainsKey(queryID))
                    {
                        return _mapQueryIDToObjectID[pageName][queryID];
                    }
                    else
                    {
                        return null;
                    }
                }

                /// <summary>
                /// Builds a view node id from the object's kind: a table gives "TV" plus its id,
                /// then chart "CV" and image "IV" are tested in that order; an object of none of
                /// these kinds yields an empty string.
                /// </summary>
                protected string GetSVObjectGUID(ISVObject svObj)
                {
                    string strGUID = string.Empty;
                    string svObjID = svObj.ID;
                    if (svObj is ISVTable)
                    {
                        strGUID = TABLEVIEW_TAG + svObjID;
                    }
                    else if (svObj is ISVChart)
                    {
                        strGUID = CHARTVIEW_TAG + svObjID;
                    }
                    else if (svObj is ISVImage)
                    {
                        strGUID = IMAGEVIEW_TAG + svObjID;
                    }
                    return strGUID;
                }

                /// <summary>
                /// Records one object for its page. Empty CustomData returns false and maps
                /// nothing. Otherwise the id is added to the page's list for its query ID; the
                /// result is true only when that query ID was not yet mapped for the page, and only
                /// then is the object placed in the page and query-data maps. E.g. o1(Q), o2(Q),
                /// o3(R) on Sheet1 give true, false, true, and Sheet1 maps Q to [o1, o2] and R to
                /// [o3].
                /// </summary>
                protected bool AddObjectToMaps(object Page, ISVObject svObj)
                {
                    string svObjID = svObj.ID;
                    string svObjCustomData = svObj.CustomData;
                    if (String.IsNullOrEmpty(svObjCustomData))
                    {
                        return false;
                    }
                    QueryConnection jqc = new QueryConnection(svObjCustomData);

                    Dictionary<string, List<string>> map = null;

                    // Get mapping of query ids to objects on this page
                    string pageName = this.GetPageName(Page);
                    if (_mapQueryIDToObjectID.ContainsKey(pageName))
                    {
                        map = _mapQueryIDToObjectID[pageName];
                    }
                    else
                    {
                        map = new Dictionary<string, List<string>>();
                        _mapQueryIDToObjectID.Add(pageName, map);
                    }

                    // If we already have a svobject for this query id, add to the list corresponding to 
                    // that query id
                    if (map.ContainsKey(jqc.ID))
                    {
                        (map[jqc.ID]).Add(svObjID);
                        return false;
                    }

                    // Otherwise, this object is the representative for this query ID, so map this query ID
                    // to this object
                    List<string> objIDs = new List<string>();
                    objIDs.Add(svObjID);
                    map.Add(jqc.ID, objIDs);

                    //Map the svObj id to the page that has this svobj, ths is object to  doccument map
                    if (!_mapGUIDToParentDoc.ContainsKey(svObjID))
                    {
                        _mapGUIDToParentDoc.Add(svObjID, Page);
                    }

                    if (!_mapSVObjID2CustomData.ContainsKey(svObjID))
                    {
                        _mapSVObjID2CustomData.Add(svObjID, new QueryConnection(svObjCustomData));
                    }
                    return true;
                }
                /// <summary>
                /// Lists the view nodes of one page: one node per object for which AddObjectToMaps
                /// returns true, then, in Excel, a table node for the sheet's pivot source object,
                /// whose id is also added to the maps. The returned array holds view ids only.
                /// </summary>
                protected string[] GetPageSVObjectID(object page)
                {
                    ISVConnOffice2 svOffice = (ISVConnOffice2)new SVConnOfficeClass();
                    ISVObject[] svObjs = svOffice.get_SVObjects(page, ID);
                    ArrayList oList = new ArrayList();
                    if (svObjs != null)
                    {
                        if (svObjs.Length > 0)
                        {
                            for (int i = 0; i < svObjs.Length; i++)
                            {
                                if (AddObjectToMaps(page, svObjs[i]))
                                {
                                    oList.Add(GetSVObjectGUID(svObjs[i]));
                                }
                                // Each COM object is released after its id and data are recorded;
                                // the maps keep ids, parsed query data and the page object, not
                                // the view objects.
                                Utility.SafeComRelease(svObjs[i]);
                            }
                        }
                    }
                    // Init has already read OfficeType, so this field holds the real application
                    // type and the Worksheet cast below applies only in Excel.
                    if (PELMELIOExtension._OfficeAppType == OfficeApplications.Excel)
                    {
                        Microsoft.Office.Interop.Excel.Worksheet oSheet = (Microsoft.Office.Interop.Excel.Worksheet)page;
                        object[] extraData = null;
                        Microsoft.Office.Interop.Excel.PivotTable pivTable = Utility.GetPivotSourceTable(oSheet, ref extraData);
                        if (pivTable != null)
                        {
                            ISVObject obiObject = (ISVObject)(extraData[0]);
                            QueryConnection newqc = new QueryConnection(obiObject.CustomData);
                            string destinationSheet = newqc.viewLocation.destinationSheetName;
                            string svObjID = obiObject.ID;
                            oList.Add(TABLEVIEW_TAG + svObjID);
                            string pageName = GetPageName(page);
                            if (!_mapQueryIDToObjectID.ContainsKey(pageName))
                            {
                                _mapQueryIDToObjectID.Add(pageName, new Dictionary<string, List<string>>());
                            }
                            if (!_mapQueryIDToObjectID[pageName].ContainsKey(newqc.ID))
                            {
                                List<string> objIDs = new List<string>();
                                objIDs.Add(svObjID);
                                _mapQueryIDToObjectID[pageName].Add(newqc.ID, objIDs);
                            }
                            else
                            {
                                _mapQueryIDToObjectID[pageName][newqc.ID].Add(svObjID);
                            }

                            //Map the svObj id to the page that has this svobj, ths is object to  doccument map
                            if (!_mapGUIDToParentDoc.ContainsKey(svObjID))
                            {
                                _mapGUIDToParentDoc.Add(svObjID, page);
                            }

                            if (!_mapSVObjID2CustomData.ContainsKey(svObjID))
                            {
                                _mapSVObjID2CustomData.Add(svObjID, new QueryConnection(obiObject.CustomData));
                            }
                        }
                    }
                    // ArrayList.ToArray with the String type produces a typed string[] that can be
                    // cast directly.
                    return (string[])oList.ToArray(Type.GetType("System.String"));
                }
                public abstract string[] GetNodeChildren(string nodeGUID, out bool bSort);
                public abstract string GetNodeName(string nodeGUID);
                public abstract object GetPageObject(string nodeGUID);
                public abstract Utility.PageActivationHelper GetPageActivationHelper(object page);
                public abstract string GetPageName(object page); 
                /// <summary>
                /// Prefers the view structure's display name and falls back to ViewName when the
                /// structure or its display name is null or empty. The tag only filters: table,
                /// chart and image tags return that name, and any other tag returns an empty
                /// string.
                /// </summary>
                protected string GetViewDisplayName(string TAG, QueryConnection qc)
                {
                    string ret = string.Empty;

                    string viewName = "";
                    if (qc.ViewStructure != null && qc.ViewStructure.ViewDisplayName != null && qc.ViewStructure.ViewDisplayName != "")
                    {
                        viewName = qc.ViewStructure.ViewDisplayName;
                    }
                    else
                    {
                        viewName = qc.ViewName;
                    }

                    switch (TAG)
                    {
                        case TABLEVIEW_TAG:
                            {
                                ret = viewName;
                                break;
                            }
                        case CHARTVIEW_TAG:
                            {
                                ret = viewName;
                                break;
                            }
                        case IMAGEVIEW_TAG:
                            {
                                ret = viewName;
                                break;
                            }
                    }

                    return ret;

                }
                /// <summary>
                /// Looks the parsed query data up by the node's object id, which must be mapped or
                /// the indexer throws.
                /// </summary>
                protected string GetViewDisplayName(string nodeGUID)
                {
                    string strTag = PELMELIOExtension.PelmelioDocumentContentsTree.GetNodeGUIDTag(nodeGUID);
                    string sNodeGUIDVal = PELMELIOExtension.PelmelioDocumentContentsTree.GetNodeGUIDVal(nodeGUID);
                    QueryConnection qc = _mapSVObjID2CustomData[sNodeGUIDVal];

                    return GetViewDisplayName(strTag, qc);

                }

                /// <summary>
                /// View nodes show their report path as tooltip; every other node gets an empty
                /// string.
                /// </summary>
                public string GetNodeToolTip(string nodeGUID)
                {
                    string strVaue = "";
                    string strTag = PELMELIOExtension.PelmelioDocumentContentsTree.GetNodeGUIDTag(nodeGUID);

                    switch (strTag)
                    {
                        case TABLEVIEW_TAG:
                            {
                                strVaue = _mapSVObjID2CustomData[PELMELIOExtension.PelmelioDocumentContentsTree.GetNodeGUIDVal(nodeGUID)].ReportPath;
                                break;
                            }
                        case CHARTVIEW_TAG:
                            {
                                strVaue = _mapSVObjID2CustomData[PELMELIOExtension.PelmelioDocumentContentsTree.GetNodeGUIDVal(nodeGUID)].ReportPath;
                                break;
                            }
                        case IMAGEVIEW_TAG:
                            {
                                strVaue = _mapSVObjID2CustomData[PELMELIOExtension.PelmelioDocumentContentsTree.GetNodeGUIDVal(nodeGUID)].ReportPath;
                                break;
                            }
                    }

                    return strVaue;
                }
            }
            /// <summary>
            /// Page tree for Excel. The root "" yields one DC node for the active workbook; the DC
            /// node yields a PG node per visible sheet holding objects or a BI pivot; a PG node
            /// yields that sheet's view nodes. Pages are named and found by sheet name.
            /// </summary>
            public class TOCExcelTreeDisplayHelper : TOCTreeDisplayHelper
            {
                protected Microsoft.Office.Interop.Excel.Application oExcel;
                public TOCExcelTreeDisplayHelper()
                {
                    // The application object is taken once when the helper is created and reused
                    // by every call afterwards.
                    oExcel = (Microsoft.Office.Interop.Excel.Application)OfficeInfo.OfficeApplication;
                }
                public override string GetPageName(object page)
                {
                    Microsoft.Office.Interop.Excel.Worksheet sheet = page as Microsoft.Office.Interop.Excel.Worksheet;
                    if (sheet != null)
                    {
                        return sheet.Name;
                    }
                    return string.Empty;
                }

                public override Utility.PageActivationHelper GetPageActivationHelper(object page)
                {
                    return new Utility.ExcelPageActivationHelper(page, false);
                }

                public override string[] GetNodeChildren(string nodeGUID, out bool bSort)
                {

                    bSort = false;
                    string[] arrChildrenGUIDs = null;
                    // When the application has no sheets, nothing is listed and null is returned.
                    if (oExcel.Sheets.Count > 0)
                    {
                        Microsoft.Office.Interop.Excel.Workbook oWorkbook = oExcel.ActiveWorkbook;
                        Microsoft.Office.Interop.Excel.Sheets oSheets = oWorkbook.Worksheets;
                        // The empty id is the root; its single child is the workbook node, e.g.
                        // "DCBook1.xlsx".
                        if ("" == nodeGUID)
                        {
                            return new string[] { DOCUMENT_TAG + oWorkbook.Name };
                        }
                        string strTag = GetNodeGUIDTag(nodeGUID);
                        switch (strTag)
                        {
                            case DOCUMENT_TAG:
                                {
                                    int iSheetCount = oSheets.Count;
                                    ArrayList oList = new ArrayList();
                                    // A 0-based loop with i + 1 as index, since Excel collections
                                    // start at 1.
                                    for (int i = 0; i < iSheetCount; i++)
                                    {
                                        Microsoft.Office.Interop.Excel.Worksheet oSheet =
                                            (oSheets[i + 1] as Microsoft.Office.Interop.Excel.Worksheet);
                                        try
                                        {
                                            // If reading Visible throws, the sheet is not skipped
                                            // and is scanned like a visible one.
                                            XlSheetVisibility visible = oSheet.Visible;
                                            if (!visible.Equals(Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible))
                                                continue;
                                        }
                                        catch (Exception ex)
                                        {
                                            // that is for excel 2003 hidden TOC tab
                                        }

                                        ISVConnOffice2 svOffice = (ISVConnOffice2)new SVConnOfficeClass();
                                        ISVObject[] svObjs = svOffice.get_SVObjects(oSheet, ID);

                                        if (svObjs != null && svObjs.Length > 0)
                                        {
                                            // A sheet is listed once however many objects it
                                            // holds; the objects themselves are released at once,
                                            // as only their presence is needed.
                                            oList.Add(PAGE_TAG + oSheet.Name);
                                            foreach (ISVObject svObj in svObjs)
                                            {
                                                Utility.SafeComRelease(svObj);
                                            }
                                        }
                                        else
                                        {
                                            object[] extraData = null;
                                            Microsoft.Office.Interop.Excel.PivotTable pivTable = Utility.GetPivotSourceTable(oSheet, ref extraData);
                                            if (pivTable != null)
                                            {
                                                ISVObject obiObject = (ISVObject)(extraData[0]);
                                                QueryConnection qc = new QueryConnection(obiObject.CustomData);
                                                if (obiObject != null)
                                                {
                                                    oList.Add(PAGE_TAG + oSheet.Name);
                                                }
                                            }
                                        }
                                    }
                                    arrChildrenGUIDs = (String[])oList.ToArray(Type.GetType("System.String"));
                                    break;
                                }
                            case PAGE_TAG:
                                {
                                    // The sheet is found by the name carried in the node id, then
                                    // its view nodes are built by GetPageSVObjectID.
                                    Microsoft.Office.Interop.Excel.Worksheet oSheet = oSheets[GetNodeGUIDVal(nodeGUID)];
                                    // Use the sheet object rather than the name, so that if there
                                    // are multiple sheets with the same name they will be distinguished
                                    // and only the chart for this sheet will be reported.
                                    arrChildrenGUIDs = GetPageSVObjectID(oSheet);
                                    break;
                                }

                        }
                    }
                    return arrChildrenGUIDs;
                }

                /// <summary>
                /// Returns the active workbook's worksheet named by the node value; OnAction uses
                /// this for page-tree page nodes.
                /// </summary>
                public override object GetPageObject(string nodeGUID)
                {
                    Microsoft.Office.Interop.Excel.Workbook oWorkbook = oExcel.ActiveWorkbook;
                    string sheetName = GetNodeGUIDVal(nodeGUID);
                    return oWorkbook.Worksheets[sheetName];
                }

                /// <summary>
                /// Names nodes by tag: the workbook name for DC, the sheet's name for PG, and the
                /// view display name for view tags. The root "" gives an empty string, and an
                /// unknown tag also gives an empty string.
                /// </summary>
                public override string GetNodeName(string nodeGUID)
                {
                    if (string.Empty == nodeGUID)
                    {
                        return string.Empty;
                    }
                    string strTag = GetNodeGUIDTag(nodeGUID);
                    Microsoft.Office.Interop.Excel.Workbook oWorkbook = oExcel.ActiveWorkbook;
                    Microsoft.Office.Interop.Excel.Sheets oSheets = oWorkbook.Worksheets;
                    string oNodeValue = string.Empty;
                    switch (strTag)
                    {
                        case DOCUMENT_TAG:
                            {
                                oNodeValue = oWorkbook.Name;
                                break;
                            }
                        case PAGE_TAG:
                            {
                                oNodeValue = oSheets[GetNodeGUIDVal(nodeGUID)].Name;
                                break;
                            }
                        case TABLEVIEW_TAG:
                            {
                                oNodeValue = GetViewDisplayName(nodeGUID);
                                break;
                            }
                        case CHARTVIEW_TAG:
                            {
                                oNodeValue = GetViewDisplayName(nodeGUID);
                                break;
                            }
                        case IMAGEVIEW_TAG:
                            {
                                oNodeValue = GetViewDisplayName(nodeGUID);
                                break;
                            }
                    }
                    return oNodeValue;
                }
            }

            /// <summary>
            /// Groups objects by page. AddObjs appends to the page's list, creating it on first
            /// use, e.g. AddObjs(s1, a) then AddObjs(s1, b) leaves s1 mapped to [a, b].
            /// </summary>
            public class MapPageToViews<T> : Dictionary<T, List<ISVObject3>>
            {
                public void AddObjs(T page, ISVObject3 svobj)
                {
                    List<ISVObject3> oSVObject3List = null;
                    if (this.ContainsKey(page))
                    {
                        oSVObject3List = this[page];
                    }
                    else
                    {
                        oSVObject3List = new List<ISVObject3>();
                    }
                    oSVObject3List.Add(svobj);
                    // Writing the list back stores a newly created list; for an existing page it
                    // stores the same list again.
                    this[page] = oSVObject3List;
                }
            }

            // Connects documents and connection contexts.

            public class ConnectionMap<T>
            {
                /// <summary>
                /// Connection context to page to objects; filled in the helpers' DC branch and read
                /// back for CC and PG nodes.
                /// </summary>
                protected Dictionary<string, MapPageToViews<T>> _mapConnection = new Dictionary<string, MapPageToViews<T>>();

                /// <summary>
                /// E.g. ("ctxA", Sheet1, o1) then ("ctxA", Sheet2, o2) gives ctxA mapped to
                /// {Sheet1: [o1], Sheet2: [o2]}.
                /// </summary>
                public void AddToConnectionMap(string connectionContext, T page, ISVObject3 svobj)
                {
                    MapPageToViews<T> oMapPageToViews = null;
                    if (!_mapConnection.ContainsKey(connectionContext))
                    {
                        oMapPageToViews = new MapPageToViews<T>();
                        this._mapConnection.Add(connectionContext, oMapPageToViews);
                    }
                    else
                    {
                        oMapPageToViews = this._mapConnection[connectionContext];
                    }
                    oMapPageToViews.AddObjs(page, svobj);
                }
                /// <summary>
                /// Throws KeyNotFoundException for a context that was never added, so CC and PG
                /// nodes only work after the DC node has been listed.
                /// </summary>
                public MapPageToViews<T> GetPageToViewsMap(string connection)
                {
                    return this._mapConnection[connection];
                }
                /// <summary>
                /// Dictionary.Add throws ArgumentException when the context is already present.
                /// </summary>
                public void Add(string connectionContext, MapPageToViews<T> mapPageToViews)
                {
                    this._mapConnection.Add(connectionContext, mapPageToViews);
                }

                public bool ContainsKey(string connectionContext)
                {
                    return this._mapConnection.ContainsKey(connectionContext);
                }

                public Dictionary<string, MapPageToViews<T>>.KeyCollection Keys
                {
                    get { return this._mapConnection.Keys; }
                }
            }

            // Finds items by connection context
            // through the _mapConnection member, then
            // back to the parent page.
            public class TOCExcelConnectionTreeDisplayHelper : TOCExcelTreeDisplayHelper
            {
                /// <summary>
                /// Keyed by worksheet object, while node ids carry the sheet's name; the PG branch
                /// looks the sheet up by that name to get back into this map.
                /// </summary>
                protected ConnectionMap<Microsoft.Office.Interop.Excel.Worksheet> _mapConnection = new ConnectionMap<Microsoft.Office.Interop.Excel.Worksheet>();
                public TOCExcelConnectionTreeDisplayHelper()
                    : base()
                {
                }

                /// <summary>
                /// A CC node is named by its raw connection context. A PG node drops its ":context"
                /// part before the base names the sheet, e.g. "PGSheet1:ctx" is passed on as
                /// "PGSheet1". All other nodes are named by the base.
                /// </summary>
                public override string GetNodeName(string nodeGUID)
                {
                    if (string.Empty != nodeGUID)
                    {
                        string strTag = GetNodeGUIDTag(nodeGUID);
                        switch (strTag)
                        {
                            case CONNECTION_TAG:
                                {
                                    return GetNodeGUIDVal(nodeGUID);
                                }
                            case PAGE_TAG:
                                {
                                    return base.GetNodeName((nodeGUID.Substring(0, nodeGUID.IndexOf(":"))));
                                }
                            default:
                                {
                                    return base.GetNodeName(nodeGUID);
                                }
                        }
                    }
                    return base.GetNodeName(nodeGUID);
                }

                /// <summary>
                /// Connection tree for Excel. DC scans the visible sheets, records each object in
                /// the connection map and in the base maps, and returns one CC node per context. CC
                /// returns PG&lt;sheet&gt;:&lt;context&gt; for each sheet holding views of that
                /// context. PG returns one view node per distinct query ID. The DC node must be
                /// listed first, since only it fills the connection map.
                /// </summary>
                public override string[] GetNodeChildren(string nodeGUID, out bool bSort)
                {
                    bSort = false;
                    ArrayList children = new ArrayList();
                    if ("" == nodeGUID)
                    {
                        return base.GetNodeChildren(nodeGUID, out bSort);
                    }

                    string nodeTag = GetNodeGUIDTag(nodeGUID);
                    string nodeValue = GetNodeGUIDVal(nodeGUID);
                    Microsoft.Office.Interop.Excel.Sheets worksheets = this.oExcel.ActiveWorkbook.Worksheets as Microsoft.Office.Interop.Excel.Sheets;

                    switch (nodeTag)
                    {
                        case DOCUMENT_TAG:
                            {
                                // Start by getting views on all sheets
                                // to build correct list of connections in document.
                                int worksheetsCount = worksheets.Count;
                                for (int sIndex = 0; sIndex < worksheetsCount; ++sIndex)
                                {
                                    // Excel collections start at 1, hence sIndex + 1.
                                    Microsoft.Office.Interop.Excel.Worksheet oSheet = worksheets[sIndex + 1] as Microsoft.Office.Interop.Excel.Worksheet;
                                    try
                                    {
                                        XlSheetVisibility visible = oSheet.Visible;
                                        if (!visible.Equals(Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible))
                                            continue;
                                    }
                                    catch (Exception ex)
                                    {
                                    }

                                    ISVConnOffice2 svOffice = (ISVConnOffice2)new SVConnOfficeClass();
                                    ISVObject[] svObjs = svOffice.get_SVObjects((object)oSheet, ID);
                                    if (svObjs != null && svObjs.Length > 0)
                                    {
                                        for (int i = 0; i < svObjs.Length; ++i)
                                        {
                                            ISVObject3 obiObject = (ISVObject3)svObjs[i];
                                            QueryConnection qc = new QueryConnection(obiObject.CustomData as string);
                                            // Every object is recorded here, copies included;
                                            // duplicates by query ID are removed only when a PG
                                            // node is listed.
                                            this._mapConnection.AddToConnectionMap(qc.ConnectionContext, oSheet, obiObject);
                                            // Need to add to regular maps too, for GetPageSVObjectID
                                            // to work for the pages.
                                            this.AddObjectToMaps(oSheet, obiObject);
                                        }
                                    }
                                    else
                                    {
                                        object[] extraData = null;
                                        Microsoft.Office.Interop.Excel.PivotTable oPivotTable = Utility.GetPivotSourceTable(oSheet, ref extraData);
                                        if (oPivotTable != null)
                                        {
                                            ISVObject3 obiObject = (ISVObject3)(extraData[0]);
                                            QueryConnection qc = new QueryConnection(obiObject.CustomData as string);
                                            if (obiObject != null)
                                            {
                                                this._mapConnection.AddToConnectionMap(qc.ConnectionContext, oSheet, obiObject);
                                                // Need to add to regular maps too, for GetPageSVObjectID
                                                // to work for the pages.
                                                this.AddObjectToMaps(oSheet, obiObject);
                                            }
                                        }
                                    }
                                }

                                // One connection node per distinct context found on the visible
                                // sheets.
                                foreach (string cc in this._mapConnection.Keys)
                                {
                                    children.Add(CONNECTION_TAG + cc);
                                }
                            }
                            break;
                        case CONNECTION_TAG:
                            {
                                foreach (Microsoft.Office.Interop.Excel.Worksheet oSheet in this._mapConnection.GetPageToViewsMap(nodeValue).Keys)
                                {
                                    // The context is appended after ':' so that a PG node carries
                                    // both the sheet and the connection it was listed under.
                                    children.Add(PAGE_TAG + oSheet.Name + ":" + nodeValue);
                                }
                            }
                            break;
                        case PAGE_TAG:
                            {
                                // Splits at the first ':'; Excel sheet names cannot contain ':',
                                // so a context that itself contains colons stays whole, e.g.
                                // "Sheet1:a:b" gives "Sheet1" and "a:b".
                                int separatorIndex = nodeValue.IndexOf(':');
                                string page = nodeValue.Substring(0, separatorIndex);
                                string cc = nodeValue.Substring(separatorIndex + 1);
                                MapPageToViews<Microsoft.Office.Interop.Excel.Worksheet> oMapPageToViews = this._mapConnection.GetPageToViewsMap(cc);
                                Microsoft.Office.Interop.Excel.Worksheet oSheet = worksheets[page];
                                List<ISVObject3> oSVObject3List = oMapPageToViews[oSheet];
                                Dictionary<string, ISVObject3> uniqueSVObjects = new Dictionary<string, ISVObject3>();
                                // Only the first object of each query ID becomes a node, so copies
                                // of one query on the sheet show as one view.
                                foreach (ISVObject3 svobj in oSVObject3List)
                                {
                                    QueryConnection r = new QueryConnection(svobj.CustomData);
                                    // Need to make unique.
                                    if (!uniqueSVObjects.ContainsKey(r.ID))
                                    {
                                        uniqueSVObjects.Add(r.ID, svobj);
                                        children.Add(GetSVObjectGUID(svobj));
                                    }
                                }
                            }
                            break;
                        default:
                            // Need to make sure we pass along
                            // for page guid
                            return base.GetNodeChildren(nodeGUID, out bSort);
                    }

                    return (string[])children.ToArray(System.Type.GetType("System.String"));
                }
            }
            /// <summary>
            /// Page tree for PowerPoint. Pages are slides identified by SlideID rather than
            /// position, and the DC node lists every slide whether or not it holds views; a PG node
            /// lists the slide's view nodes.
            /// </summary>
            public class TOCPowerPointTreeDisplayHelper : TOCTreeDisplayHelper
            {
                protected Microsoft.Office.Interop.PowerPoint.Application oPowerPoint;
                public TOCPowerPointTreeDisplayHelper()
                {
                    oPowerPoint = (Microsoft.Office.Interop.PowerPoint.Application)OfficeInfo.OfficeApplication;
                }
                public override string GetPageName(object page)
                {
                    Microsoft.Office.Interop.PowerPoint.Slide sheet = page as Microsoft.Office.Interop.PowerPoint.Slide;
                    if (sheet != null)
                    {
                        return sheet.Name;
                    }
                    return string.Empty;
                }

                public override Utility.PageActivationHelper GetPageActivationHelper(object page)
                {
                    return new Utility.PowerPointPageActivationHelper(page, false);
                }

                public override string[] GetNodeChildren(string nodeGUID, out bool bSort)
                {
                    bSort = false;
                    string[] arrChildrenGUIDs = null;
                    if (oPowerPoint.Presentations.Count > 0)
                    {
                        Microsoft.Office.Interop.PowerPoint.Presentation ppPre = oPowerPoint.ActivePresentation;
                        if ("" == nodeGUID)
                        {
                            return new string[] { DOCUMENT_TAG + ppPre.Name };
                        }
                        string strTag = GetNodeGUIDTag(nodeGUID);
                        Microsoft.Office.Interop.PowerPoint.Slides pSlides = ppPre.Slides;
                        switch (strTag)
                        {
                            case DOCUMENT_TAG:
                                {
                                    int iSheetCount = pSlides.Count;
                                    arrChildrenGUIDs = new string[iSheetCount];
                                    for (int i = 0; i < iSheetCount; i++)
                                    {
                                        Microsoft.Office.Interop.PowerPoint.Slide pSlide =
                                            (pSlides._Index(i + 1) as Microsoft.Office.Interop.PowerPoint.Slide);
                                        // The node value is the SlideID as a string, e.g. "PG256",
                                        // which FindBySlideID turns back into the slide.
                                        arrChildrenGUIDs[i] = PAGE_TAG + Convert
                                            .ToString(pSlide.SlideID);
                                    }
                                    break;
                                }
                            case PAGE_TAG:
                                {
                                    int slideID = Convert.ToInt32(GetNodeGUIDVal(nodeGUID));
                                    Microsoft.Office.Interop.PowerPoint.Slide pSlide = pSlides.FindBySlideID(slideID);
                                    arrChildrenGUIDs = GetPageSVObjectID(pSlide);
                                    break;
                                }

                        }
                    }
                    return arrChildrenGUIDs;
                }

                /// <summary>
                /// Converts the node value back to a SlideID; a value that is not a number makes
                /// Convert.ToInt32 throw.
                /// </summary>
                public override object GetPageObject(string nodeGUID)
                {
                    Microsoft.Office.Interop.PowerPoint.Presentation ppPre = oPowerPoint.ActivePresentation;
                    int slideID = Convert.ToInt32(GetNodeGUIDVal(nodeGUID));
                    return ppPre.Slides.FindBySlideID(slideID);
                }

                /// <summary>
                /// Names the DC node after the presentation, PG nodes after the slide's Name, and
                /// view nodes by display name; the root and unknown tags give empty strings.
                /// </summary>
                public override string GetNodeName(string nodeGUID)
                {
                    if (string.Empty == nodeGUID)
                    {
                        return string.Empty;
                    }
                    string oValue = String.Empty;
                    Microsoft.Office.Interop.PowerPoint.Presentation ppPre = oPowerPoint.ActivePresentation;
                    string strTag = GetNodeGUIDTag(nodeGUID);
                    switch (strTag)
                    {
                        case DOCUMENT_TAG:
                            {
                                oValue = ppPre.Name;
                                break;
                            }
                        case PAGE_TAG:
                            {
                                int slideID = Convert.ToInt32(GetNodeGUIDVal(nodeGUID));
                                oValue = ppPre.Slides
                                     .FindBySlideID(slideID).Name;
                                break;
                            }
                        case TABLEVIEW_TAG:
                            {
                                oValue = GetViewDisplayName(nodeGUID);
                                break;
                            }
                        case CHARTVIEW_TAG:
                            {
                                oValue = GetViewDisplayName(nodeGUID);
                                break;
                            }
                        case IMAGEVIEW_TAG:
                            {
                                oValue = GetViewDisplayName(nodeGUID);
                                break;
                            }
                    }
                    return oValue;
                }
            }

            // Finds items by connection context
            // through the _mapConnection member, then
            // back to the parent page.
            public class TOCPowerPointConnectionTreeDisplayHelper : TOCPowerPointTreeDisplayHelper
            {
                /// <summary>
                /// Connection context to slide to objects, filled only while the DC node is listed.
                /// </summary>
                protected ConnectionMap<Microsoft.Office.Interop.PowerPoint.Slide> _mapConnection = new ConnectionMap<Microsoft.Office.Interop.PowerPoint.Slide>();

                public TOCPowerPointConnectionTreeDisplayHelper()
                    : base()
                {
                }

                /// <summary>
                /// Same naming as the Excel connection tree: the context for CC, the slide name for
                /// PG after dropping ":context", e.g. "PG256:ctx" is named through "PG256".
                /// </summary>
                public override string GetNodeName(string nodeGUID)
                {
                    if (string.Empty != nodeGUID)
                    {
                        string strTag = GetNodeGUIDTag(nodeGUID);
                        switch (strTag)
                        {
                            case CONNECTION_TAG:
                                {
                                    return GetNodeGUIDVal(nodeGUID);
                                }
                            case PAGE_TAG:
                                {
                                    return base.GetNodeName((nodeGUID.Substring(0, nodeGUID.IndexOf(":"))));
                                }
                            default:
                                {
                                    return base.GetNodeName(nodeGUID);
                                }
                        }
                    }
                    return base.GetNodeName(nodeGUID);
                }

                /// <summary>
                /// Connection tree for PowerPoint, built like the Excel one: DC scans all slides
                /// and returns one CC node per context, CC returns
                /// PG&lt;SlideID&gt;:&lt;context&gt; per slide, and PG returns one view node per
                /// distinct query ID. Objects with empty CustomData are left out of both maps.
                /// </summary>
                public override string[] GetNodeChildren(string nodeGUID, out bool bSort)
                {
                    bSort = false;
                    ArrayList children = new ArrayList();
                    if ("" == nodeGUID)
                    {
                        return base.GetNodeChildren(nodeGUID, out bSort);
                    }

                    string nodeTag = GetNodeGUIDTag(nodeGUID);
                    string nodeValue = GetNodeGUIDVal(nodeGUID);

                    Microsoft.Office.Interop.PowerPoint.Slides slides = oPowerPoint.ActivePresentation.Slides as Microsoft.Office.Interop.PowerPoint.Slides;

                    switch (nodeTag)
                    {
                        case DOCUMENT_TAG:
                            {
                                // Start by getting views on all sheets
                                // to build correct list of connections in document.
                                int slidesCount = slides.Count;
                                for (int sIndex = 0; sIndex < slidesCount; ++sIndex)
                                {
                                    Microsoft.Office.Interop.PowerPoint.Slide slide = slides._Index(sIndex + 1) as Microsoft.Office.Interop.PowerPoint.Slide;
                                    ISVConnOffice2 svOffice = (ISVConnOffice2)new SVConnOfficeClass();
                                    ISVObject[] svObjs = svOffice.get_SVObjects((object)slide, ID);
                                    if (svObjs != null)
                                    {
                                        for (int i = 0; i < svObjs.Length; ++i)
                                        {
                                            ISVObject3 obiObject = (ISVObject3)svObjs[i];
                                            // Objects without stored query data are skipped before
                                            // parsing, so they never reach the connection map.
                                            if (!String.IsNullOrEmpty(obiObject.CustomData))
                                            {
                                                QueryConnection qc = new QueryConnection(obiObject.CustomData as string);
                                                this._mapConnection.AddToConnectionMap(qc.ConnectionContext, slide, obiObject);
                                                this.AddObjectToMaps(slide, obiObject);
                                            }
                                        }
                                    }
                                }

                                foreach (string c in this._mapConnection.Keys)
                                {
                                    children.Add(CONNECTION_TAG + c);
                                }
                            }
                            break;
                        case CONNECTION_TAG:
                            {
                                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in this._mapConnection.GetPageToViewsMap(nodeValue).Keys)
                                {
                                    children.Add(PAGE_TAG + Convert.ToString(slide.SlideID) + ":" + nodeValue);
                                }
                            }
                            break;
                        case PAGE_TAG:
                            {
                                // E.g. "256:ctx" gives slide id "256" and context "ctx"; the slide
                                // is then found by FindBySlideID.
                                int separatorIndex = nodeValue.IndexOf(':');
                                string page = nodeValue.Substring(0, separatorIndex);
                                string c = nodeValue.Substring(separatorIndex + 1);
                                MapPageToViews<Microsoft.Office.Interop.PowerPoint.Slide> oMapPageToViews = this._mapConnection.GetPageToViewsMap(c);
                                Microsoft.Office.Interop.PowerPoint.Slide slide = slides.FindBySlideID(Convert.ToInt32(page));
                                List<ISVObject3> oSVObject3List = oMapPageToViews[slide];
                                Dictionary<string, ISVObject3> uniqueSVObjects = new Dictionary<string, ISVObject3>();
                                foreach (ISVObject3 svobj in oSVObject3List)
                                {
                                    QueryConnection r = new QueryConnection(svobj.CustomData);
                                    // Need to make unique.
                                    if (!uniqueSVObjects.ContainsKey(r.ID))
                                    {
                                        uniqueSVObjects.Add(r.ID, svobj);
                                        children.Add(GetSVObjectGUID(svobj));
                                    }
                                }
                            }
                            break;
                        default:
                            // Need to make sure we pass along
                            // for page guid
                            return base.GetNodeChildren(nodeGUID, out bSort);
                    }

                    return (string[])children.ToArray(typeof(string));
                }

            }
            /// <summary>
            /// Page tree for Word, which has no page level: the root yields the DC node and the DC
            /// node yields the view nodes of the whole active document.
            /// </summary>
            public class TOCWordTreeDisplayHelper : TOCTreeDisplayHelper
            {
                protected Microsoft.Office.Interop.Word.Application oWord;
                public TOCWordTreeDisplayHelper()
                {
                    oWord = (Microsoft.Office.Interop.Word.Application)OfficeInfo.OfficeApplication;
                }
                public override string GetPageName(object page)
                {
                    Microsoft.Office.Interop.Word.Document sheet = page as Microsoft.Office.Interop.Word.Document;
                    if (sheet != null)
                    {
                        return sheet.Name;
                    }
                    return string.Empty;
                }

                public override Utility.PageActivationHelper GetPageActivationHelper(object page)
                {
                    return new Utility.WordPageActivationHelper(page, false);
                }

                public override string[] GetNodeChildren(string nodeGUID, out bool bSort)
                {
                    bSort = false;
                    string[] arrChildrenGUIDs = null;
                    // With no open document nothing is listed and null is returned.
                    if (oWord.Documents.Count > 0)
                    {
                        Microsoft.Office.Interop.Word.Document doc = oWord.ActiveDocument as Microsoft.Office.Interop.Word.Document;
                        if ("" == nodeGUID)
                        {
                            return new string[] { DOCUMENT_TAG + doc.Name };
                        }
                        string strTag = GetNodeGUIDTag(nodeGUID);
                        if (strTag == DOCUMENT_TAG)
                        {
                            arrChildrenGUIDs = GetPageSVObjectID(doc);
                        }
                    }
                    return arrChildrenGUIDs;
                }

                /// <summary>
                /// Always returns the active document whatever node is passed, since the document
                /// is the only page.
                /// </summary>
                public override object GetPageObject(string nodeGUID)
                {
                    Microsoft.Office.Interop.Word.Document doc = oWord.ActiveDocument
                                                    as Microsoft.Office.Interop.Word.Document;
                    return doc;
                }

                /// <summary>
                /// Names the DC node after the document and view nodes by display name; the root
                /// and any other tag give an empty string.
                /// </summary>
                public override string GetNodeName(string nodeGUID)
                {
                    string oValue = String.Empty;
                    Microsoft.Office.Interop.Word.Document doc = oWord.ActiveDocument as Microsoft.Office.Interop.Word.Document;
                    if ("" == nodeGUID)
                    {
                        return oValue;
                    }
                    string strTag = GetNodeGUIDTag(nodeGUID);
                    switch (strTag)
                    {
                        case DOCUMENT_TAG:
                            oValue = doc.Name;
                            break;
                        case TABLEVIEW_TAG:
                            {
                                oValue = GetViewDisplayName(nodeGUID);
                                break;
                            }
                        case CHARTVIEW_TAG:
                            {
                                oValue = GetViewDisplayName(nodeGUID);
                                break;
                            }
                        case IMAGEVIEW_TAG:
                            {
                                oValue = GetViewDisplayName(nodeGUID);
                                break;
                            }
                    }
                    return oValue;
                }
            }
            /// <summary>
            /// Connection tree for Word: with no page level, the map goes straight from connection
            /// context to objects, so CC nodes list view nodes directly, which is what
            /// ForeachObjectsInConnection expects for Word.
            /// </summary>
            public class TOCWordConnectionTreeDisplayHelper : TOCWordTreeDisplayHelper
            {
                protected MapPageToViews<string> _mapConnection = new MapPageToViews<string>();

                public TOCWordConnectionTreeDisplayHelper()
                    : base()
                {
                }

                public override string GetNodeName(string nodeGUID)
                {
                    if (string.Empty != nodeGUID)
                    {
                        string strTag = GetNodeGUIDTag(nodeGUID);
                        switch (strTag)
                        {
                            case CONNECTION_TAG:
                                {
                                    return GetNodeGUIDVal(nodeGUID);
                                }
                            default:
                                {
                                    return base.GetNodeName(nodeGUID);
                                }
                        }
                    }
                    return base.GetNodeName(nodeGUID);
                }

                public override string[] GetNodeChildren(string nodeGUID, out bool bSort)
                {
                    bSort = false;
                    ArrayList children = new ArrayList();
                    if ("" != nodeGUID)
                    {
                        string nodeTag = GetNodeGUIDTag(nodeGUID);
                        string nodeValue = GetNodeGUIDVal(nodeGUID);
                        Microsoft.Office.Interop.Word.Document doc = oWord.ActiveDocument as Microsoft.Office.Interop.Word.Document;

                        if (nodeTag == DOCUMENT_TAG)
                        {
                            ISVConnOffice2 svOffice = (ISVConnOffice2)new SVConnOfficeClass();
                            // All objects under ID are fetched with no page given and mapped
                            // against the active document.
                            ISVObject[] svObjs = svOffice.get_SVObjects(null, ID);
                            // Start by getting views on all sheets
                            // to build correct list of connections in document.
                            if (null != svObjs && svObjs.Length > 0)
                            {
                                foreach (ISVObject svObj in svObjs)
                                {
                                    ISVObject3 obiObject = (ISVObject3)svObj;
                                    QueryConnection qc = new QueryConnection(obiObject.CustomData as string);
                                    this._mapConnection.AddObjs(qc.ConnectionContext, obiObject);
                                    // Need to add to regular maps too, for GetPageSVObjectID
                                    // to work for the pages.
                                    this.AddObjectToMaps(doc, obiObject);
                                }
                            }
                            // One CC node per distinct connection context found in the document.
                            foreach (string cc in this._mapConnection.Keys)
                            {
                                children.Add(CONNECTION_TAG + cc);
                            }
                        }
                        else if (nodeTag == CONNECTION_TAG)
                        {
                            // We need to make sure we don't show duplicates
                            // if more than one object on the document has the same query id
                            // so we need to make sure this list is unique. Just using the object-to-query id
                            // map of this connection to get the objects on this page without 
                            // worrying about whether we are sorting them by page.

                            Dictionary<string, ISVObject3> uniqueSVObjects = new Dictionary<string, ISVObject3>();
                            // Indexing by the node's context throws KeyNotFoundException unless
                            // the DC node was listed first.
                            foreach (ISVObject3 svobj in  this._mapConnection[nodeValue])
                            {
                                QueryConnection r = new QueryConnection(svobj.CustomData);
                                // Need to make unique.
                                if (!uniqueSVObjects.ContainsKey(r.ID))
                                {
                                    uniqueSVObjects.Add(r.ID, svobj);
                                    children.Add(GetSVObjectGUID(svobj));
                                }
                            }
                        }
                    }
                    else
                    {
                        // The empty root id is passed to the base, which returns the DC node for
                        // the active document.
                        return base.GetNodeChildren(nodeGUID, out bSort);
                    }

                    return (string[])children.ToArray(typeof(string));
                }
            }
            #endregion tree abstract

            #endregion Excel Implementation
        }
        #endregion document contents

        /// <summary>
        /// Uses a new cOfficeInformation rather than the cached one; any exception while reading
        /// the type gives false.
        /// </summary>
        public bool IsApplicationExcel()
        {
            try
            {
                cOfficeInformation NewOfficeInformation = new cOfficeInformation();

                if (NewOfficeInformation.OfficeApplicationType == OfficeApplications.Excel)
                {
                    return true;
                }
            }
            catch (System.Exception ex)
            {

            }
            return false;
        }

        /// <summary>
        /// For seven known tags, shows the clicked button's caption and tag in a message box; any
        /// other tag does nothing.
        /// </summary>
        private void _OBIMenuItem_Click(Microsoft.Office.Core.CommandBarButton OBIMenuItemClickCtrl, ref bool CancelDefault)
        {
            if (OBIMenuItemClickCtrl.Tag == "Tag_OBI_PELMELIO_Sub_Menu_ZoomIn")
            {
                MessageBoxCultured.Show("Button clicked Caption: " + OBIMenuItemClickCtrl.Caption + "\nand \nTab value: " + OBIMenuItemClickCtrl.Tag);
            }

            if (OBIMenuItemClickCtrl.Tag == "Tag_OBI_PELMELIO_Sub_Menu_Refresh")
            {
                MessageBoxCultured.Show("Button clicked Caption: " + OBIMenuItemClickCtrl.Caption + "\nand \nTab value: " + OBIMenuItemClickCtrl.Tag);
            }

            if (OBIMenuItemClickCtrl.Tag == "Tag_OBI_PELMELIO_Sub_Menu_POV")
            {
                MessageBoxCultured.Show("Button clicked Caption: " + OBIMenuItemClickCtrl.Caption + "\nand \nTab value: " + OBIMenuItemClickCtrl.Tag);
            }

            if (OBIMenuItemClickCtrl.Tag == "Tag_OBI_PELMELIO_Sub_Menu_EditPrompts")
            {
                MessageBoxCultured.Show("Button clicked Caption: " + OBIMenuItemClickCtrl.Caption + "\nand \nTab value: " + OBIMenuItemClickCtrl.Tag);
            }

            if (OBIMenuItemClickCtrl.Tag == "Tag_OBI_PELMELIO_Sub_Menu_CopyView")
            {
                MessageBoxCultured.Show("Button clicked Caption: " + OBIMenuItemClickCtrl.Caption + "\nand \nTab value: " + OBIMenuItemClickCtrl.Tag);
            }

            if (OBIMenuItemClickCtrl.Tag == "Tag_OBI_PELMELIO_Sub_Menu_PasteView")
            {
                MessageBoxCultured.Show("Button clicked Caption: " + OBIMenuItemClickCtrl.Caption + "\nand \nTab value: " + OBIMenuItemClickCtrl.Tag);
            }

            if (OBIMenuItemClickCtrl.Tag == "Tag_OBI_PELMELIO_Sub_Menu_DeleteView")
            {
                MessageBoxCultured.Show("Button clicked Caption: " + OBIMenuItemClickCtrl.Caption + "\nand \nTab value: " + OBIMenuItemClickCtrl.Tag);
            }
        }

        #region office events
        /// <summary>
        /// One sink class implements both event interfaces, so the same type can be advised on both
        /// connection points in StartUp. Its handlers forward to the extension or to the static
        /// operations and release COM arguments once they are handled.
        /// </summary>
        [ComVisibleAttribute(true)]
        internal class ISVConnOfficeEvents2_Sink : _ISVConnOfficeEvents2, _ISVConnOfficeEvents4
        {
            #region Constructors

            internal ISVConnOfficeEvents2_Sink(PELMELIOExtension jExtension)
            {
                _jExtension = jExtension;
            }
            #endregion
            //Variables
            private PELMELIOExtension _jExtension;


            #region ISVConnOfficeEvents2_Sink Members

            /// <summary>
            /// The workbook is released after the handler, which reads its active sheet and
            /// releases that separately.
            /// </summary>
            public void ExcelWorkbookActivate(object workbook)
            {
                _jExtension._svcOffice_ExcelWorkbookActivate(workbook);
                Utility.SafeComRelease(workbook);
            }

            public void ExcelWorksheetActivate(object worksheet)
            {
                _jExtension._svcOffice_ExcelWorksheetActivate(worksheet);
                Utility.SafeComRelease(worksheet);

            }

            /// <summary>
            /// Nothing is done for a new grid apart from releasing the worksheet argument.
            /// </summary>
            public void NewGridOperation(object worksheet, object NewGrid)
            {
                Utility.SafeComRelease(worksheet);
            }

            /// <summary>
            /// The core's SecureAll flag is passed on as is, so true masks all visible pages and
            /// false a single null page.
            /// </summary>
            public void SecureOperation(bool SecureAll)
            {
                PELMELIOExtension._svcOffice_SecureOperation(SecureAll);
            }

            public void PasteOperation()
            {
                _jExtension.OfficeEvent3_PasteOperation();
            }

            /// <summary>
            /// Copy and paste from the core both go to the shared ribbon handler.
            /// </summary>
            public void CopyOperation()
            {
                PELMELIORibbonHandler.DoCopyView();
            }

            #endregion
        }

        /// <summary>
        /// Groups one query's data with the objects that share it during a refresh. It is a struct,
        /// yet refreshList[id].SVObjects.Add still changes the stored group, because the copy
        /// returned by the dictionary indexer refers to the same ArrayList.
        /// </summary>
        private struct RefreshList
        {
            public QueryConnection QC;
            public ArrayList SVObjects;

            public RefreshList(QueryConnection qc)
            {
                QC = qc;
                SVObjects = new ArrayList();
            }
        }

        /// <summary>
        /// Finds a view's display name. Views not imported from the catalog are described by
        /// parsing their stored definition XML with presentation metadata and finding the view by
        /// name; catalog views are fetched by report path and view name. Callers catch any
        /// exception and fall back to ViewName.
        /// </summary>
        private static String GetDisplayName(QueryConnection qryConn, PELMELIOServiceManager mgr)
        {
            ViewDefn viewDefn = null;

            // Query DB for presentation layer metadata on the view in the catalog, or from packaged xml.
            if (qryConn.ImportSource != ViewImportSource.Catalog)
            {
                MetadataSvsOpts mo = new MetadataSvsOpts();
                mo.PopulatePresentationMetadata = true;
                IReportDescriptor reportDescriptor = (IReportDescriptor)MetadataDescriptor.create(mgr.GetMetadataObjDefn(MetadataObjDefn__Type.REPORT, qryConn.DefnXML, mo, false));
                viewDefn = (ViewDefn)((IMetadataDescriptor)reportDescriptor.GetViewDescriptorByName(qryConn.ViewName)).GetMetadataObjDefn();
            }
            else
            {
                viewDefn = (ViewDefn)mgr.GetMetadataObjDefn(qryConn.ReportPath, qryConn.ViewName, (MetadataSvsOpts)null, false);
            }

            return viewDefn.NameDescr.DisplayName;
        }

        /// <summary>
        /// Event handler for the core's refresh; it runs the refresh and discards the returned
        /// ProgressReport.
        /// </summary>
        internal static void _svcOffice_RefreshOperation(bool fRefreshAll, string sOrigGrid, string sNewGrid)
        {
            _svcOffice_Refresh(fRefreshAll, sOrigGrid, sNewGrid);
        }

        /// <summary>
        /// Refreshes the images, charts and tables on the pages from GetDocumentsToRefresh and
        /// returns a ProgressReport keyed by query ID. Images are refreshed one by one; charts and
        /// tables on a page are grouped by query ID so one wrapper refreshes all copies. Each page
        /// is passed to GetPageActivationHelper first, and its helper's RestoreActivePage runs in
        /// finally. A summary dialog follows when Interactive is set and something was recorded.
        /// </summary>
        internal static ProgressReport _svcOffice_Refresh(bool fRefreshAll, string sOrigGrid, string sNewGrid)
        {
            ProgressReport progressReprot = new ProgressReport();


            ISVConnector connector = new SVConnectorClass();
            ISVConnOffice2 svOffice = (ISVConnOffice2)new SVConnOfficeClass();
            object svObj = svOffice.GetOfficeApplication();
            Microsoft.Office.Interop.Excel.Application excel = svObj as Microsoft.Office.Interop.Excel.Application;
            // With fRefreshAll this holds every visible sheet, every slide or the active document;
            // otherwise a single null, which is then passed as the page to each get_ call.
            ArrayList activeDocArray = GetDocumentsToRefresh(fRefreshAll);
            foreach (object oPageDoc in activeDocArray)
            {
                Utility.PageActivationHelper oPage = null;
                try
                {
                    oPage = Utility.GetPageActivationHelper(oPageDoc, true);

                    ISVChart[] charts = svOffice.get_Charts(oPageDoc, ID);
                    object[] tables = svOffice.get_Tables(oPageDoc, ID);
                    // extraData starts as the page's tables and is passed by ref below; whatever
                    // GetPivotSourceTable leaves there, not tables, drives the table refresh.
                    object[] extraData = tables;
                    ISVImage[] images = svOffice.get_Images(oPageDoc, ID);
                    if (excel != null)
                    {
                        Microsoft.Office.Interop.Excel.Worksheet pvtSheet = (Microsoft.Office.Interop.Excel.Worksheet)excel.ActiveSheet;
                        // The pivot lookup reads excel.ActiveSheet, not oPageDoc.
                        Utility.GetPivotSourceTable(pvtSheet, ref extraData);
                    }
                    if (images != null)
                    {
                        foreach (ISVImage image in images)
                        {
                            // UpdateProgressMap changes only entries that AddToProgressMap
                            // created, and images add none, so an image's result appears in the
                            // summary only when a chart or table processed earlier has the same
                            // query ID.
                            QueryConnection qc = new QueryConnection(((ISVObject)image).CustomData);
                            PELMELIOServiceManager pelmelioCM = Provider.GetPELMELIOServiceManager(qc.ConnectionContext, true);
                            try
                            {
                                BIChartImage bitChartImg = new BIChartImage(pelmelioCM, image);

                                bitChartImg.Refresh();
                                progressReprot.UpdateProgressMap(qc.ID, true, "Success");
                                connector.Trace("refresh succeded for chart image " + qc.ID, TraceLevel.TRACE_INFO);
                            }
                            catch (Exception ex)
                            {
                                progressReprot.UpdateProgressMap(qc.ID, false, ex.Message);
                                connector.Trace("refresh failed for chart image " + qc.ID, TraceLevel.TRACE_INFO);
                            }
                            Utility.SafeComRelease(image);
                        }
                    }
                    #region charts
                    if (charts != null)
                    {
                        // Groups charts by query ID, e.g. c1 and c2 with query Q and c3 with R
                        // give {Q: [c1, c2], R: [c3]}: two BIChart refreshes and two summary rows.
                        Dictionary<string, RefreshList> refreshList = new Dictionary<string, RefreshList>();
                        string moqueryID = "";

                        foreach (ISVChart chart in charts)
                        {
                            ISVObject svobj = (ISVObject)chart;
                            string customData = svobj.CustomData;
                            QueryConnection qc = new QueryConnection(svobj.CustomData);
                            PELMELIOServiceManager pelmelioCM = Provider.GetPELMELIOServiceManager(qc.ConnectionContext, true);
                            // A chart whose service manager is null is left out of the groups and
                            // does not appear in the report.
                            if (pelmelioCM != null)
                            {
                                QueryConnection qcnew = new QueryConnection(customData);
                                moqueryID = qcnew.ID;

                                MetadataSvsOpts mo = new MetadataSvsOpts();
                                mo.PopulatePresentationMetadata = true;

                                if (refreshList.Count == 0 || !refreshList.ContainsKey(moqueryID))
                                {
                                    var chartInfo = new RefreshList(qcnew);
                                    chartInfo.SVObjects.Add(chart);
                                    refreshList.Add(moqueryID, chartInfo);

                                    String viewName = qcnew.ViewName;
                                    try
                                    {
                                        // Any failure while looking up the display name leaves
                                        // viewName as the stored view name.
                                        viewName = GetDisplayName(qcnew, pelmelioCM);
                                    }
                                    catch (Exception ex)
                                    {
                                        //acutally just something went wrong with getting the display name. Take the view name instead
                                    }

                                    // An ID already present, e.g. from an earlier page, is not
                                    // added again, so the first name stays while the status is
                                    // overwritten by the latest result.
                                    progressReprot.AddToProgressMap(moqueryID, viewName, qcnew.VwType.ToString());
                                }
                                else
                                {
                                    refreshList[moqueryID].SVObjects.Add(chart);
                                }
                            }
                        }

                        foreach (string key in refreshList.Keys)
                        {
                            bool isSuccess = false;

                            string errorMessage = "";
                            QueryConnection qc = refreshList[key].QC;

                            PELMELIOServiceManager pelmelioCM = Provider.GetPELMELIOServiceManager(qc.ConnectionContext, true);
                            connector.Trace("OBIEE Provider chart refresh strated for chart key : " + key + " view name " + qc.ViewName + "\n", TraceLevel.TRACE_INFO);
                            // The wrapper receives the whole group, so one refresh updates every
                            // chart of that query on the page.
                            BIChart chartView = new BIChart(pelmelioCM, refreshList[key].QC, refreshList[key].SVObjects);
                            try
                            {
                                // Only PELMELIOException is caught; any other exception leaves the
                                // loop, passes through the finally block and propagates out of
                                // this method.
                                chartView.Refresh();
                                isSuccess = true;
                                connector.Trace("refresh succeeded for chart " + qc.ID, TraceLevel.TRACE_INFO);
                            }
                            catch (PELMELIOException ex)
                            {
                                string error = "OBIEE Provider chart refresh failed for " + qc.ViewName + " " + ex.ExceptionMessage();
                                connector.Trace("refresh failed for chart " + qc.ID, TraceLevel.TRACE_ERROR);


                                connector.Trace(error + "\n" + ex.StackTrace, TraceLevel.TRACE_INFO);
                                isSuccess = false;
                                errorMessage = ex.ExceptionMessage();
                            }
                            connector.Trace("updating" + qc.ID + " " + isSuccess.ToString(), TraceLevel.TRACE_INFO);
                            progressReprot.UpdateProgressMap(qc.ID, isSuccess, errorMessage);
                        }

                        // Charts are released only after all groups are refreshed, since the
                        // groups hold the same objects.
                        foreach (ISVChart chart in charts)
                        {
                            Utility.SafeComRelease(chart);
                        }
                    }
                    #endregion
                    #region tables
                    //tableviews
                    if (extraData != null)
                    {
                        Dictionary<string, RefreshList> refreshList = new Dictionary<string, RefreshList>();
                        string moqueryID = "";

                        // Each element of extraData is cast to ISVTable, so every entry it holds
                        // must be a table object.
                        foreach (ISVTable tableObj in extraData)
                        {
                            QueryConnection qc = new QueryConnection(((ISVObject)tableObj).CustomData);
                            moqueryID = qc.ID;
                            // Same grouping as for charts, but the display name lookup and its
                            // service manager are inside the try, so a failure only changes the
                            // name shown.
                            if (refreshList.Count == 0 || !refreshList.ContainsKey(moqueryID))
                            {
                                var itemInfo = new RefreshList(qc);
                                itemInfo.SVObjects.Add(tableObj);
                                refreshList.Add(moqueryID, itemInfo);
                                String viewName = qc.ViewName;
                                try
                                {
                                    PELMELIOServiceManager pelmelioCM = Provider.GetPELMELIOServiceManager(qc.ConnectionContext, true);
                                    if (pelmelioCM != null)
                                    {
                                        viewName = GetDisplayName(qc, pelmelioCM);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    //acutally just something went wrong with getting the display name. Take the view name instead
                                }

                                progressReprot.AddToProgressMap(moqueryID, viewName, qc.VwType.ToString());
                            }
                            else
                            {
                                refreshList[moqueryID].SVObjects.Add(tableObj);
                            }
                        }

                        foreach (string key in refreshList.Keys)
                        {
                            bool isSuccess = false;
                            string errorMessage = "";

                            QueryConnection qc = refreshList[key].QC;

                            PELMELIOServiceManager pelmelioCM = Provider.GetPELMELIOServiceManager(qc.ConnectionContext, true);
                            // A group whose service manager is null is reported with isSuccess
                            // false and an empty message, its initial values.
                            if (pelmelioCM != null)
                            {
                                BITableView tableView = new BITableView(pelmelioCM, refreshList[key].QC, refreshList[key].SVObjects);
                                try
                                {
                                    tableView.Refresh();
                                    isSuccess = true;
                                    connector.Trace("refresh succeeded for table " + qc.ID, TraceLevel.TRACE_INFO);
                                }
                                catch (PELMELIOException ex)
                                {
                                    isSuccess = false;
                                    string error = "OBIEE Provider table view refresh failed for " + qc.ViewName + " " + ex.ExceptionMessage();

                                    connector.Trace("refresh failed for table " + qc.ID, TraceLevel.TRACE_ERROR);
                                    connector.Trace(error + "\n" + ex.StackTrace, TraceLevel.TRACE_INFO);

                                    errorMessage = ex.ExceptionMessage();

                                    //Excel 2013 sometimes tries to refresh empty tables (tables with the on left side a white row). These tables cannot be refreshed since there is no data.
                                    //We will remove such tables so we avoid this situation from occurring. See issue 18159897
                                    if (Resources.STR_JBPS_EMPTY_RESULT == ex.Message)
                                    {
                                        // Every object of the failing group is deleted, but only
                                        // when the exception message equals the empty-result
                                        // resource text exactly.
                                        foreach (object svObject in refreshList[key].SVObjects)
                                        {
                                            ((ISVObject2)svObject).Delete();
                                        }

                                        connector.Trace("View has no data. Empty tables have been removed.", TraceLevel.TRACE_ERROR);
                                    }
                                }
                            }

                            connector.Trace("updating" + qc.ID + " " + isSuccess.ToString(), TraceLevel.TRACE_INFO);
                            progressReprot.UpdateProgressMap(qc.ID, isSuccess, errorMessage);
                        }

                        // All table objects are released after every group has been processed.
                        foreach (object tbl in extraData)
                        {
                            Utility.SafeComRelease((ISVTable)tbl);
                        }
                    }
                    #endregion
                }
                finally
                {
                    // Restores the active page and releases the page object even when a refresh
                    // threw; a null page from a single-page refresh is not released.
                    if (oPage != null)
                    {
                        oPage.RestoreActivePage();
                    }
                    if (oPageDoc != null)
                    {
                        Utility.SafeComRelease(oPageDoc);
                    }
                }
            }
            /*Display confirmation msg*/
            if (Interactive && progressReprot.getKeys().Count > 0)
            {
                OpeartionSummaryMessageBox messageBox = new OpeartionSummaryMessageBox();
                messageBox.ClearRows();

                // Counts only the controls actually added, so row indexes run 0, 1, 2 without
                // gaps.
                int row = 0;
                foreach (string key in progressReprot.getKeys())
                {
                    RefreshProgress progress = progressReprot.getRefreshProgress(key);
                    if (progress != null)
                    {
                        ViewProgressControl item = new ViewProgressControl(progress.ViewName, progress.IsSuccess, progress.ErrorMessage, row);
                        messageBox.AddControl(item);
                        row++;
                    }
                }
                // The height is adjusted once all rows are added and before the dialog is shown
                // modally.
                messageBox.AdjustHeight();
                messageBox.ShowDialog();
            }
            // The application object is released only after the dialog closes.
            Utility.SafeComRelease(svObj);
            return progressReprot;
        }

        private void OfficeEvent3_PasteOperation()
        {
            PELMELIORibbonHandler.DoPasteView();
        }

        /// <summary>
        /// Treats a workbook activation as activation of that workbook's active sheet, then
        /// releases the sheet.
        /// </summary>
        internal void _svcOffice_ExcelWorkbookActivate(object workbook)
        {

            object svObj = ((Microsoft.Office.Interop.Excel.Workbook)(workbook)).ActiveSheet;
            _svcOffice_ExcelWorksheetActivate(svObj);
            Utility.SafeComRelease(svObj);
        }

        /// <summary>
        /// Updates the ribbon tab and contents button when a sheet is activated. A sheet count
        /// below _currentPageCount sets incrsheet and leaves the stored count alone, e.g. 5 stored
        /// and 4 now gives true and keeps 5, so later activations stay true until the count reaches
        /// 5 again. The ribbon is updated only when the document holds objects or the active sheet
        /// has a BI pivot; otherwise nothing is changed.
        /// </summary>
        internal void _svcOffice_ExcelWorksheetActivate(object worksheet )
        {
            bool incrsheet = false;
            Microsoft.Office.Interop.Excel.Worksheet activeSheet =
                (Microsoft.Office.Interop.Excel.Worksheet)worksheet;

            Microsoft.Office.Interop.Excel.Workbook book = activeSheet.Application.ActiveWorkbook;
            Microsoft.Office.Interop.Excel.Sheets oSheets = (book.Sheets as Microsoft.Office.Interop.Excel.Sheets);
            int sheetCnt = oSheets.Count;
            // The sheet count has been read, so the collection and workbook are released at once.
            Utility.SafeComRelease(oSheets);
            Utility.SafeComRelease(book);
            if (sheetCnt < _currentPageCount)
            {
                incrsheet = true;
            }
            else
            {
                _currentPageCount = sheetCnt;
            }

            ISVConnOffice4 oOffice = _svcOffice as ISVConnOffice4;
            if (oOffice != null)
            {
                // Objects are looked up with no page given; the pivot check on the active sheet
                // runs only when none are found.
                ISVObject[] svArr = oOffice.get_SVObjects(null, ID);
                if (svArr == null || svArr.Length == 0)
                {
                    object[] extraData = null;
                    Microsoft.Office.Interop.Excel.PivotTable pivTable = Utility.GetPivotSourceTable(activeSheet, ref extraData);
                    if (pivTable != null)
                    {
                        ISVObject obiObject = (ISVObject)(extraData[0]);
                        QueryConnection qc = new QueryConnection(obiObject.CustomData);
                        if (obiObject != null && qc != null)
                        {
                            Utility.SafeComRelease(obiObject);
                            /*Toggle OBIEE ribbon tab and toc button based on the view*/
                            Utility.ActivateOBIEERibbonAndTOC(incrsheet);
                        }
                    }
                }

                if (svArr != null && svArr.Length > 0)
                {
                    /*Toggle OBIEE ribbon tab and toc button based on the view*/
                    Utility.ActivateOBIEERibbonAndTOC(incrsheet);
                    // The objects were needed only to decide on the ribbon, so each one is
                    // released here.
                    foreach (ISVObject svObj1 in svArr)
                    {
                        Utility.SafeComRelease(svObj1);
                    }
                }
            }
        }
        /*Activate ribbon based on the object available*/
        private bool ActiveOBIEERibbonTabIfObjectAvailable(Object[] OBIEEContent)
        {
            ISVConnOffice2 oOffice = _svcOffice as ISVConnOffice2;
            if (OBIEEContent != null && OBIEEContent.Length > 0)
            {
                PELMELIORibbonHandler.TabVisible = true;
                oOffice.ActivateRibbonTab(Resources.STR_PELMELIO_RIBBON_NAME_TAG);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Passes the slide's objects under ID to ActiveOBIEERibbonTabIfObjectAvailable, so the tab
        /// is activated only for a slide that holds views.
        /// </summary>
        private void ActiveOBIEERibbonIfSlicdeHasOBIEEContent(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            ISVConnOffice2 oOffice = _svcOffice as ISVConnOffice2;
            object[] pageOBIEEContent = (object[])oOffice.get_SVObjects(slide, ID);
            /*Activate/Deactivate Ribbon based on the data available*/
            ActiveOBIEERibbonTabIfObjectAvailable(pageOBIEEContent);
        }

        /// <summary>
        /// Maps the logger's levels to core trace levels: error and severe become TRACE_ERROR,
        /// warning TRACE_WARNING, info TRACE_INFO, and off TRACE_ALL; any other level stays
        /// TRACE_OFF. The message is traced through a new connector.
        /// </summary>
        private void Logger_sLogEvent(oracle.bi.ui.cs.fwk.util.LogLevel level, string msg)
        {
            TraceLevel tlevel = TraceLevel.TRACE_OFF;
            switch (level)
            {
                case oracle.bi.ui.cs.fwk.util.LogLevel.LOGLEVEL_ERROR:
                    {
                        tlevel = TraceLevel.TRACE_ERROR;
                    }
                    break;
                case oracle.bi.ui.cs.fwk.util.LogLevel.LOGLEVEL_WARNING:
                    {
                        tlevel = TraceLevel.TRACE_WARNING;
                    }
                    break;
                case oracle.bi.ui.cs.fwk.util.LogLevel.LOGLEVEL_INFO:
                    {
                        tlevel = TraceLevel.TRACE_INFO;
                    }
                    break;
                case oracle.bi.ui.cs.fwk.util.LogLevel.LOGLEVEL_OFF:
                    {
                        tlevel = TraceLevel.TRACE_ALL;
                    }
                    break;
                case oracle.bi.ui.cs.fwk.util.LogLevel.LOGLEVEL_SEVERE:
                    {
                        tlevel = TraceLevel.TRACE_ERROR;
                    }
                    break;
            }

            ISVConnector connector = new SVConnectorClass();
            connector.Trace(msg, tlevel);
        }
        /// <summary>
        /// On a slide change, activates the tab when the selected slide holds views. If the slide
        /// count fell below _currentPageCount the core is asked to rebuild the contents and the
        /// stored count is kept; otherwise the new count is stored.
        /// </summary>
        private void app_SlideSelectionChanged(Microsoft.Office.Interop.PowerPoint.SlideRange SldRange)
        {

            int currslideIndex = SldRange.SlideIndex;

            if (SldRange != null &&
                SldRange.Application.ActivePresentation.Slides != null &&
                currslideIndex > 0)
            {
                ActiveOBIEERibbonIfSlicdeHasOBIEEContent(SldRange.Application.ActivePresentation.Slides[currslideIndex]);
                int slideCnt = SldRange.Application.ActivePresentation.Slides.Count;
                if (slideCnt < _currentPageCount)
                {
                    ISVConnOffice4 oOffice = _svcOffice as ISVConnOffice4;
                    if (oOffice != null)
                    {
                        oOffice.UpdateDocumentContents(ID);
                    }
                }
                else
                {
                    _currentPageCount = slideCnt;
                }
            }

        }

        /// <summary>
        /// On a document change, activates the tab when the active document holds objects. A
        /// document that reports an OLE client site is hosted inside another container and is left
        /// alone. Exceptions are traced, and the document is released in finally, which also runs
        /// on the early return.
        /// </summary>
        private void app_DocumentChange()
        {
            Microsoft.Office.Interop.Word.Application word = (Microsoft.Office.Interop.Word.Application)(OfficeInfo.OfficeApplication);
            if (word.Documents.Count > 0)
            {
                Microsoft.Office.Interop.Word.Document oDoc = word.ActiveDocument as Microsoft.Office.Interop.Word.Document;
                try
                {
                    if (oDoc != null)
                    {
                        IOleObject isInplaceDocument = oDoc as IOleObject;
                        if (isInplaceDocument != null)
                        {
                            IOleClientSite oPrusedClientSite = isInplaceDocument.GetClientSite();
                            if (oPrusedClientSite != null)
                            {
                                return;
                            }
                        }
                    }


                    ISVConnOffice2 oOffice = _svcOffice as ISVConnOffice2;
                    if (oOffice != null)
                    {
                        object[] pageOBIEEContent = (object[])oOffice.get_SVObjects(oDoc, ID);
                        object[] documentOBIEEContent = (object[])oOffice.get_SVObjects((object)word.ActiveDocument, ID);
                        /*Activate/Deactivate Ribbon based on the data available*/
                        ActiveOBIEERibbonTabIfObjectAvailable(documentOBIEEContent);
                    }
                }
                catch (System.Exception ex)
                {
                    ISVConnector connector = new SVConnectorClass();
                    connector.Trace("OBIEE app_DocumentChange exception: " + ex.Message + "\n" + ex.StackTrace, TraceLevel.TRACE_ERROR);
                }
                finally
                {
                    Utility.SafeComRelease(oDoc);
                }
            }
        }

        /// <summary>
        /// Lists the pages a refresh or mask should visit. With RefreshAll: the visible worksheets
        /// of the active workbook, every slide, or the active document, in collection order;
        /// another application type gives an empty list. Otherwise a single null, meaning no
        /// specific page. The collections are released, but the page objects are returned for the
        /// caller to release.
        /// </summary>
        private static ArrayList GetDocumentsToRefresh(bool RefreshAll)
        {
            ISVConnOffice2 svOffice = (ISVConnOffice2)new SVConnOfficeClass();
            object svObj1 = svOffice.GetOfficeApplication();
            ArrayList pageArr = new ArrayList();
            if (RefreshAll)
            {
                OfficeApplications oType = OfficeType;
                switch (oType)
                {
                    case OfficeApplications.Excel:
                        {
                            Microsoft.Office.Interop.Excel.Application excel = (Microsoft.Office.Interop.Excel.Application)(svObj1);
                            Microsoft.Office.Interop.Excel._Workbook pEX2 = excel.ActiveWorkbook;
                            Microsoft.Office.Interop.Excel.Sheets pSheets = pEX2.Worksheets;
                            // Excel collections start at 1; hidden sheets are left out, as in the
                            // other scans of this file.
                            for (int i = 1; i <= pSheets.Count; i++)
                            {
                                Microsoft.Office.Interop.Excel.Worksheet pSheet = pSheets[i] as Microsoft.Office.Interop.Excel.Worksheet;
                                XlSheetVisibility visible = pSheet.Visible;
                                if (visible.Equals(Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible))
                                {
                                    pageArr.Add(pSheet);
                                }
                            }
                            Utility.SafeComRelease(pSheets);
                            Utility.SafeComRelease(pEX2);
                            break;
                        }
                    case OfficeApplications.Powerpoint:
                        {
                            Microsoft.Office.Interop.PowerPoint.Application ppint = (Microsoft.Office.Interop.PowerPoint.Application)(svObj1);
                            Microsoft.Office.Interop.PowerPoint.Presentation oPPoint = ppint.ActivePresentation;
                            Microsoft.Office.Interop.PowerPoint.Slides pSlides = oPPoint.Slides;
                            for (int i = 1; i <= (pSlides.Count); i++)
                            {
                                // Every slide is included, since slides have no visibility test
                                // here.
                                pageArr.Add(pSlides[i]);
                            }
                            Utility.SafeComRelease(pSlides);
                            Utility.SafeComRelease(oPPoint);
                            break;
                        }
                    case OfficeApplications.Word:
                        {
                            Microsoft.Office.Interop.Word.Application word = (Microsoft.Office.Interop.Word.Application)(svObj1);
                            Microsoft.Office.Interop.Word.Document pDoc = word.ActiveDocument;
                            pageArr.Add(pDoc);
                            break;
                        }
                }
            }
            else
            {
                pageArr.Add(null);
            }
            Utility.SafeComRelease(svObj1);
            return pageArr;
        }

        /// <summary>
        /// Masks the pages from GetDocumentsToRefresh. In Excel, the page's sheet, or the active
        /// sheet when the page is null, has its pivot source masked through SecureForExcelPivot and
        /// the pivot refreshed. Then each object under ID is wrapped by kind and masked and
        /// released. Exceptions are not caught, but the page helper's RestoreActivePage still runs
        /// in finally.
        /// </summary>
        internal static void _svcOffice_SecureOperation(bool bSecureAll)
        {
            ISVConnector connector = new SVConnectorClass();
            ISVConnOffice2 svOffice = (ISVConnOffice2)new SVConnOfficeClass();
            object svObj = svOffice.GetOfficeApplication();
            ArrayList activeDocArray = GetDocumentsToRefresh(bSecureAll);
            foreach (object oPageDoc in activeDocArray)
            {
                object[] extraData = null;

                Microsoft.Office.Interop.Excel.Application excel = svObj as Microsoft.Office.Interop.Excel.Application;
                if (excel != null)
                {
                    Microsoft.Office.Interop.Excel.Worksheet oSheet;
                    if (oPageDoc != null)
                    {
                        oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oPageDoc;
                    }
                    else
                    {
                        oSheet = (Microsoft.Office.Interop.Excel.Worksheet)excel.ActiveSheet;
                    }
                    Microsoft.Office.Interop.Excel.PivotTable pivTable = Utility.GetPivotSourceTable(oSheet, ref extraData);
                    if (pivTable != null && extraData != null)
                    {
                        ISVObject obiObject = (ISVObject)(extraData[0]);
                        QueryConnection qc = new QueryConnection(obiObject.CustomData);
                        BITableView bitable = new BITableView(_provider.GetPELMELIOServiceManager(qc.ConnectionContext, true), qc, new ArrayList() { obiObject });
                        bitable.SecureForExcelPivot();
                        pivTable.RefreshTable();
                    }
                }
                ISVObject[] svArr = svOffice.get_SVObjects(oPageDoc, ID);
                if (svArr != null)
                {
                    // The page helper is created only when objects were returned, so the finally
                    // block has something to restore.
                    Utility.PageActivationHelper oPage = Utility.GetPageActivationHelper(oPageDoc, true);
                    try
                    {
                        foreach (ISVObject obj in svArr)
                        {
                            QueryConnection qc = new QueryConnection(obj.CustomData);
                            // The three kind tests are separate ifs, so an object that is both a
                            // chart and an image is masked once for each.
                            if (obj is ISVChart)
                            {
                                ISVChart chart = (ISVChart)(obj);
                                BIChart chartView = new BIChart(_provider.GetPELMELIOServiceManager(qc.ConnectionContext, true), chart);
                                chartView.Secure();
                            }
                            if (obj is ISVImage)
                            {
                                ISVImage image = (ISVImage)(obj);
                                BIChartImage chartView = new BIChartImage(_provider.GetPELMELIOServiceManager(qc.ConnectionContext, true), image);
                                chartView.Secure();
                            }
                            if (obj is ISVTable)
                            {
                                ISVTable table = (ISVTable)(obj);
                                // Unlike the refresh, each table is masked on its own, with a
                                // wrapper holding only that table.
                                BITableView tableView = new BITableView(_provider.GetPELMELIOServiceManager(qc.ConnectionContext, true), qc, new ArrayList() { table });

                                tableView.Secure();
                            }
                            Utility.SafeComRelease(obj);
                        }
                    }
                    finally
                    {
                        if (oPage != null)
                        {
                            oPage.RestoreActivePage();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects refresh results by query ID. Entries are created only by AddToProgressMap,
        /// where the first name wins, and UpdateProgressMap only changes existing ones. Hashtable
        /// enumeration order is unspecified, so summary rows may not follow refresh order.
        /// </summary>
        internal class ProgressReport
        {
            Hashtable progressMap = new Hashtable();

            internal void AddToProgressMap(string viewId, string viewName, string viewType)
            {
                if (!progressMap.ContainsKey(viewId))
                    progressMap.Add(viewId, new RefreshProgress(viewName, viewType));
            }

            internal void UpdateProgressMap(string viewId, bool isSuccess, string errorMsg)
            {
                // A missing key gives null from the Hashtable indexer rather than an exception, so
                // unknown ids are ignored.
                if (progressMap.Count > 0 && progressMap[viewId] != null)
                {
                    ((RefreshProgress)progressMap[viewId]).SetSuccess(isSuccess, errorMsg);
                }
            }

            internal List<string> getKeys()
            {
                // Cast<string> requires every key to be a string, which holds because only query
                // ID strings are added.
                return (progressMap.Keys.Cast<string>().ToList());
            }
            internal RefreshProgress getRefreshProgress(string id)
            {
                if (progressMap[id] != null)
                {
                    return (RefreshProgress)progressMap[id];
                }
                return null;
            }
        }

        /// <summary>
        /// One summary row. It starts unsuccessful with an empty message, so a view that was added
        /// but never updated is shown as a failure without text.
        /// </summary>
        internal class RefreshProgress
        {
            private string viewName;
            private string viewType;
            private bool success;
            private String errorMessage;

            internal RefreshProgress(String name, String type)
            {
                viewName = name;
                viewType = type;
                success = false;
                errorMessage = "";
            }

            internal void SetSuccess(bool isSuccess, string message)
            {
                success = isSuccess;
                errorMessage = message;
            }

            public string ViewName
            {
                get { return viewName; }
                set { viewName = value; }
            }

            public bool IsSuccess
            {
                get { return success; }
                set { success = value; }
            }

            public string ViewType
            {
                get { return viewType; }
                set { viewType = value; }
            }

            public string ErrorMessage
            {
                get { return errorMessage; }
                set { errorMessage = value; }
            }
        }
        #endregion

        #endregion private functions

        /// <summary>
        /// Delegate types of the tree's dropdown events, raised through the Fire_ methods of
        /// PelmelioDocumentContentsTree.
        /// </summary>
        public delegate void OnUpdateDropdownItemHandler(string sItemID);
        public delegate void OnAddDropdownItemHandler(string sItemID, string sInsertNextToItemID, bool bInsertAbove);
        public delegate void OnDeleteDropdownItemHandler(string sItemID);
        public delegate void SelectDropdownItemHandler(string sItemID);
    }
}
