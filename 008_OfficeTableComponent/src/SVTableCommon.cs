/*
 * Routes double-clicks on tables in Word and PowerPoint to per-extension callbacks registered
 * through SubscribeTableDoubleclick. Handlers live in a static dictionary keyed by extension id,
 * so every instance shares them. When Office raises its before-double-click event, the clicked
 * table's id is read: in Word from the first field in cell (1,1), in PowerPoint from the shape's
 * alternative text. The id is checked with SVTable.CheckSVPrefix, and the callback for its
 * extension receives the table id and the 1-based row and column of the clicked cell. Cancel is
 * never set, so Office's own double-click handling still runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace OfficeTableComponent
{
    [Guid("8EC99626-A3EE-4A8B-8782-E96C69F7ABA5")]
    [ClassInterface(ClassInterfaceType.None)]
    public partial class SVTableCommon : Oracle.SmartView.Interop.SVRC.ISVTableCommon
    {

        /// <summary>
        /// Reads the code text of the first field in the top-left cell as the composite id; on any
        /// mismatch both out values become empty strings. Each return path ends the profiler sample
        /// explicitly.
        /// </summary>
        private static bool isSVTable(Word.Table activeTable, out String extensionID, out String tableID)
        // returns true if this is SVTable, false otherwise
        // also returns extensionID and tableID (or empty strings if inputs are not valid)
        {
            ProfilerClientNS.ProfilerClient profilerClient = new ProfilerClientNS.ProfilerClient();

            Word.Cell svFieldsCell = activeTable.Cell(1, 1);
            if (svFieldsCell.Range.Fields != null && svFieldsCell.Range.Fields.Count > 0)
            {
                string fieldText = svFieldsCell.Range.Fields[1].Code.Text;
                string[] idParts = fieldText.Split('|');

                if (SVTable.CheckSVPrefix(idParts))
                {
                    extensionID = idParts[2];
                    tableID = idParts[3];

                    profilerClient.EndOfMethod();
                    return true;
                }
            }

            extensionID = string.Empty;
            tableID = string.Empty;

            profilerClient.EndOfMethod();
            return false;
        }

        private static void app_WindowBeforeDoubleClick(Word.Selection Sel, ref bool Cancel)
        {
            ProfilerClientNS.ProfilerClient profilerClient = new ProfilerClientNS.ProfilerClient();

            // Only selections that include at least one cell and one table are examined; the first
            // table and the first cell stand for the click.
            if ((Sel.Cells != null) && (Sel.Cells.Count > 0)
            && (Sel.Tables != null) && (Sel.Tables.Count > 0))
            {
                Word.Table activeTable = Sel.Tables[1];

                String extensionID;
                String tableID;
                if (isSVTable(activeTable, out extensionID, out tableID))
                {
                    Word.Cell activeCell = Sel.Cells[1];

                    // Extensions without a registered handler are ignored.
                    if (mDoubleClickEventHandlers.ContainsKey(extensionID))
                    {
                        mDoubleClickEventHandlers[extensionID](tableID, activeCell.RowIndex, activeCell.ColumnIndex);
                    }
                }
            }

            profilerClient.EndOfMethod();
        }

        private static void appPP_WindowBeforeDoubleClick(PowerPoint.Selection Sel, ref bool Cancel)
        {
            ProfilerClientNS.ProfilerClient profilerClient = new ProfilerClientNS.ProfilerClient();

            // As for Word: a table shape whose alternative text holds the id, and the first
            // selected cell of it; anything else is left to PowerPoint.
            if (Sel.ShapeRange != null && Sel.ShapeRange.Count > 0
                && Sel.ShapeRange[1].HasTable == Microsoft.Office.Core.MsoTriState.msoTrue)
            {
                PowerPoint.Table table = Sel.ShapeRange[1].Table;
                // The alternative text is cleaned by AltTextHelper before splitting and is then
                // checked with the same four-part rule as Word ids.
                string[] idParts = AltTextHelper.StripFromUserDescr(Sel.ShapeRange[1].AlternativeText).Split('|');
                if (SVTable.CheckSVPrefix(idParts) && mDoubleClickEventHandlers.ContainsKey(idParts[2]))
                {
                    // Scans row by row and then column by column, and reports only the first
                    // selected cell it finds, so with several cells selected the top-most, then
                    // left-most, one is used.
                    for (int row = 1; row <= table.Rows.Count; row++)
                        for (int col = 1; col <= table.Columns.Count; col++)
                            if (table.Cell(row, col).Selected)
                            {
                                mDoubleClickEventHandlers[idParts[2]](idParts[3], row, col);
                                profilerClient.EndOfMethod();
                                return;
                            }
                }
            }

            profilerClient.EndOfMethod();
        }

        /// <summary>
        /// Only Word documents and PowerPoint Shapes collections are handled, and other objects are
        /// ignored. The handler object must be an OnTableDoubleClickEvent delegate, or the cast
        /// throws InvalidCastException.
        /// </summary>
        public void SubscribeTableDoubleclick(Object document, String extID, Object eventHandler)
        {
            // Get application into static field
            ProfilerClientNS.ProfilerClient profilerClient = new ProfilerClientNS.ProfilerClient();

            if (document is Word.Document)
            {
                Word.Application app = ((Word.Document)document).Application;
                addWordDblClickEventHandler(app, extID, (OnTableDoubleClickEvent)eventHandler);
            }
            else if (document is PowerPoint.Shapes)
            {
                PowerPoint.Shapes shapes = (PowerPoint.Shapes)document;
                PowerPoint.Application app = (PowerPoint.Application)shapes.Application;
                addPPDblClickEventHandler(app, extID, (OnTableDoubleClickEvent)eventHandler);
            }

            profilerClient.EndOfMethod();
        }

        /// <summary>
        /// Keyed by extension id, so it holds at most one callback per extension; being static, it
        /// is shared by all instances.
        /// </summary>
        private static Dictionary<String, OnTableDoubleClickEvent> mDoubleClickEventHandlers =
            new Dictionary<String, OnTableDoubleClickEvent>();

        private static Hashtable mWordApplications = new Hashtable();
    }

}
