using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using HFMJournalGUI;
using Oracle.SmartView.Interop.SVRC;
using Microsoft.Office.Interop.Excel;

namespace Journals.Utils
{
    /// <summary>
    /// Connection helpers shared by the dialogs, the ribbon and the automation class: the journal
    /// property maps (code to display text) read from the server, accelerators and report download.
    /// </summary>
    internal static class ConnectionUtils
    {
        internal const string HFM_PROVIDER = "Hyperion Financial Management";

        internal static Dictionary<string, string> BalanceTypesMap = new Dictionary<string, string>();
        internal static Dictionary<string, string> JournalTypesMap = new Dictionary<string, string>();
        internal static Dictionary<string, string> StatusMap = new Dictionary<string, string>();

        internal static bool IsJournalSupportedForConnection(ISVConnection2 conn)
        {
            return conn != null && (conn.ProviderDisplayName == HFM_PROVIDER || conn.ExtensionProviderID == CExtension.ID);
        }

        internal static bool IsJournalReportsSupportedForConnection(ISVConnection2 conn)
        {
            return IsJournalSupportedForConnection(conn);
        }

        /// <summary>
        /// Asks the server for the journal properties and refills the three maps from the
        /// balance_Type, type and status properties. Returns null when the server refuses.
        /// </summary>
        internal static List<Property> GetJournalProperties(ISVConnection2 conn)
        {
            StringBuilder request = new StringBuilder();
            XMLParser.CreateEnumJournalProperties(request);
            string response = string.Empty;
            if (conn != null)
                conn.SendXMLRequestEx(true, false, request.ToString(), out response);
            if (!XMLParser.ResponseOK(response))
                return null;
            List<Property> list = new List<Property>();
            XMLParser.ParseEnumJournalProperties(response, "res_enumJournalProperties", list);
            foreach (Property property in list)
            {
                Dictionary<string, string> map = property.Name == "balance_Type" ? BalanceTypesMap : property.Name == "type" ? JournalTypesMap : property.Name == "status" ? StatusMap : null;
                if (map == null)
                    continue;
                map.Clear();
                foreach (PropertyAttributes attribute in property.AttributesList)
                    map[attribute.Id] = attribute.DisplayName;
            }
            return list;
        }

        internal static string RemoveAmpFromString(string text)
        {
            return text == null ? null : text.Replace("&", "");
        }

        /// <summary>
        /// Shows each item's accelerator in its tooltip, e.g. "Edit (Alt+E)"; the map is keyed by
        /// item name.
        /// </summary>
        internal static void AppendAcceleratorToToolStripControls(List<ToolStrip> toolStrips, Dictionary<string, string> acceleratorMap)
        {
            foreach (ToolStripItem item in toolStrips.SelectMany(strip => strip.Items.Cast<ToolStripItem>()))
            {
                string key;
                if (acceleratorMap.TryGetValue(item.Name, out key))
                    item.ToolTipText = (string.IsNullOrEmpty(item.ToolTipText) ? RemoveAmpFromString(item.Text) : item.ToolTipText) + " (Alt+" + key + ")";
            }
        }

        /// <summary>
        /// Clicks the enabled item whose tooltip carries the accelerator of the pressed key.
        /// </summary>
        internal static void InvokeOperationOnAccelerator(List<ToolStrip> toolStrips, Keys keyCode)
        {
            string suffix = "(Alt+" + keyCode.ToString() + ")";
            ToolStripItem item = toolStrips.SelectMany(strip => strip.Items.Cast<ToolStripItem>())
                .FirstOrDefault(i => i.Enabled && i.ToolTipText != null && i.ToolTipText.EndsWith(suffix));
            if (item != null)
                item.PerformClick();
        }

        /// <summary>
        /// Makes the journals provider work on the connection of the given (or active) sheet and,
        /// for a journal sheet, on the journal it holds.
        /// </summary>
        internal static void UseActiveConnectionContext(string sheetName)
        {
            ISVConnOffice8 office = new SVConnOfficeClass();
            Microsoft.Office.Interop.Excel.Application app = (Microsoft.Office.Interop.Excel.Application)office.GetOfficeApplication();
            if (!string.IsNullOrEmpty(sheetName))
                ((Worksheet)app.Sheets[sheetName]).Activate();
            ISVGrid grid = office.get_WorksheetGrid(app.ActiveSheet);
            ISVConnection2 conn = grid != null ? (ISVConnection2)grid.Connection : (ISVConnection2)office.GetActiveConnection();
            if (conn == null)
                return;
            if (grid != null && conn.ExtensionProviderID == CExtension.ID)
            {
                CExtension._providerJournals.UpdateActiveConnection(conn.ExtensionProviderConnContext);
                CExtension.JournalsRibbonHandler.LoadJournalInfoFromSheet();
            }
            else
                CExtension._providerJournals.SetSVConn2(conn);
        }

        /// <summary>
        /// Downloads a journal report into folder and returns the file's path.
        /// </summary>
        internal static string DownloadFile(ISVConnection2 conn, string folder, string reportName)
        {
            StringBuilder request = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(request, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("req_DownloadJournalReport");
                writer.WriteElementString("name", reportName);
                writer.WriteEndElement();
            }
            string response;
            conn.SendXMLRequestEx(true, false, request.ToString(), out response);
            if (!XMLParser.ResponseOK(response))
                throw new InvalidOperationException(Properties.Resources.STR_JOURNAL_ERR_INVALID_DATA);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(response);
            string fileName = Path.Combine(folder, Path.GetFileName(doc.SelectSingleNode("res_DownloadJournalReport/fileName").InnerText));
            File.WriteAllBytes(fileName, Convert.FromBase64String(doc.SelectSingleNode("res_DownloadJournalReport/content").InnerText));
            return fileName;
        }
    }
}
