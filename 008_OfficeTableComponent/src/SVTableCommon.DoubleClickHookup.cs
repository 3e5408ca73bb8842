using System;
using System.Collections;

using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeTableComponent
{
    public partial class SVTableCommon
    {
        /// <summary>
        /// Hooks the Word application's double-click once per application; the handler is kept
        /// per extension id (a later subscription of the same extension replaces it).
        /// </summary>
        private static void addWordDblClickEventHandler(Word.Application app, String extID, OnTableDoubleClickEvent eventHandler)
        {
            if (!mWordApplications.ContainsKey(app))
            {
                ((Word.ApplicationEvents4_Event)app).WindowBeforeDoubleClick += app_WindowBeforeDoubleClick;
                mWordApplications.Add(app, null);
            }
            mDoubleClickEventHandlers[extID] = eventHandler;
        }

        private static void addPPDblClickEventHandler(PowerPoint.Application app, String extID, OnTableDoubleClickEvent eventHandler)
        {
            if (!mPPApplications.ContainsKey(app))
            {
                ((PowerPoint.EApplication_Event)app).WindowBeforeDoubleClick += appPP_WindowBeforeDoubleClick;
                mPPApplications.Add(app, null);
            }
            mDoubleClickEventHandlers[extID] = eventHandler;
        }

        private static Hashtable mPPApplications = new Hashtable();
    }
}
