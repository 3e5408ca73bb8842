/*
 * Fetches a grid or a drill-through description as JSON over HTTP and writes it into a new Excel
 * worksheet. InsertDataInFile and LaunchDTtoSource each send one request to the URL and verb given
 * to the constructor through SubmitRequest, then parse the UTF-8 body with Newtonsoft.Json. Where
 * a grid parse throws, those two methods retry it once on a copy repaired by
 * SanitizeJsonForNewtonsoft. An agent-type drill-through description triggers a second request
 * carrying its payload, and the answer wraps another grid JSON string. Grids that parse are
 * written by DumpDataToSheet as one two-dimensional array, and both public methods report the
 * outcome as a string rather than throwing.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Net;
using Oracle.SmartView.Interop.SVRC;
using System.Windows.Forms;
using System.Reflection;
using Newtonsoft.Json;
namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    /// <summary>
    /// Holds only the URL and verb fixed at construction, so each public call sends its request
    /// again and keeps no result between calls.
    /// </summary>
    internal class JSONGridParser
    {
        private const string LAUNCHTYPE_AGENT = "AGENT";
        private const string LAUNCHTYPE_WEB = "WEB";
        /// <summary>
        /// Compared against the _responseType of a drill-through description: both agent and web
        /// launches need it to equal "POST", and the agent path then uses that same value as the
        /// verb of its second request.
        /// </summary>
        private const string LAUNCH_TYPE = "POST";
        private string sJSONURL = string.Empty;
        /// <summary>
        /// The default is replaced by the constructor's sType, which is passed unchanged as the
        /// HTTP verb of the first request.
        /// </summary>
        private string sVerbType = "POST";

        /// <summary>
        /// Initializes the JSON grid.
        /// </summary>
        /// <param name="sURL">URL</param>
        /// <param name="sType">Verb type</param>
        public JSONGridParser(string sURL, string sType)
        {
            sJSONURL = sURL;
            sVerbType = sType;
        }

        /// <summary>Best-effort release of a COM object.</summary>
        private static void ReleaseComObjectSafe(object comObj)
        {
            if (comObj == null) return;
            // FinalReleaseComObject drops every wrapper reference at once, so the object must not
            // be used afterwards; any exception, such as for an object that is not a COM wrapper,
            // is swallowed.
            try { System.Runtime.InteropServices.Marshal.FinalReleaseComObject(comObj); }
            catch { }
        }

        /// <summary>
        /// Repair a raw JSON string before handing it to Newtonsoft.Json. Walks the text,
        /// tracking whether it is inside a string literal; a backslash that does not form
        /// a valid JSON escape is doubled, and a quote inside a string that is not followed
        /// by a delimiter is escaped.
        /// </summary>
        private static string SanitizeJsonForNewtonsoft(string json)
        {
            // Null and empty input come back unchanged.
            if (string.IsNullOrEmpty(json)) return json;
            var sb = new System.Text.StringBuilder(json.Length + 64);
            // inStr is true between an opening quote and the quote judged to close it; esc is set
            // after a valid backslash so the following character is copied as is.
            bool inStr = false, esc = false;
            for (int i = 0; i < json.Length; i++)
            {
                char c = json[i];
                // Outside strings every character is copied verbatim, and only a quote changes
                // state.
                if (!inStr)
                {
                    sb.Append(c);
                    if (c == '"') inStr = true;
                    continue;
                }
                if (esc) { sb.Append(c); esc = false; continue; }
                if (c == '\\')
                {
                    // A backslash followed by a valid JSON escape letter keeps its single
                    // backslash, so a newline escape stays one; any other follower, or the end of
                    // input, gets the backslash doubled, so backslash-q in a value becomes a
                    // literal backslash followed by q.
                    if (i + 1 < json.Length)
                    {
                        char n = json[i + 1];
                        if ("\"\\/bfnrtu".IndexOf(n) >= 0) { sb.Append('\\'); esc = true; }
                        else { sb.Append('\\'); sb.Append('\\'); }
                    }
                    else { sb.Append('\\'); sb.Append('\\'); }
                    continue;
                }
                // A quote closes the string only when the next non-whitespace character is a
                // comma, brace, bracket, colon or the end of input; otherwise it is escaped as
                // part of the value. In the value say "hi" now, the quote before hi is followed by
                // h and the one after by a space then n, so both are escaped.
                if (c == '"')
                {
                    int j = i + 1;
                    while (j < json.Length && char.IsWhiteSpace(json[j])) j++;
                    if (j >= json.Length || json[j] == ',' || json[j] == '}' || json[j] == ']' || json[j] == ':')
                    { sb.Append('"'); inStr = false; }
                    else sb.Append("\\\"");
                    continue;
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns true only after the values are written and any drill-through IDs set; any
        /// exception, including a grid without slices.slice or with fewer cells than rows and cols,
        /// yields false, and a sheet already added stays in the workbook.
        /// </summary>
        private bool DumpDataToSheet(JSONGrid oGridData)
        {
            bool bResult = false;
            Microsoft.Office.Interop.Excel.Application oXlApp = null;
            Microsoft.Office.Interop.Excel.Worksheet oSheet = null;
            Microsoft.Office.Interop.Excel.Range oRange = null;
            Microsoft.Office.Interop.Excel.Workbook oWorkBook = null;
            Microsoft.Office.Interop.Excel.Sheets oSheets = null;
            Microsoft.Office.Interop.Excel.Worksheet oLastSheet = null;
            // Defaults the finally block restores if reading the current values fails.
            bool prevScreenUpdating = true;
            bool prevEvents = true;
            bool prevAlerts = true;
            try
            {
                oXlApp = ((Microsoft.Office.Interop.Excel.Application)ExtensionActivatorBase.App);
                if (oXlApp == null) return false;

                // Screen updating, events and alerts are off during the bulk write and restored
                // from the saved values in finally, early returns included; event and alert access
                // is wrapped one call at a time so a failure there does not abort the export.
                prevScreenUpdating = oXlApp.ScreenUpdating;
                oXlApp.ScreenUpdating = false;
                try { prevEvents = oXlApp.EnableEvents; } catch { }
                try { prevAlerts = oXlApp.DisplayAlerts; } catch { }
                try { oXlApp.EnableEvents = false; } catch { }
                try { oXlApp.DisplayAlerts = false; } catch { }

                // Ensures ActiveWorkbook is non-null for the sheet insertion below.
                if (oXlApp.ActiveWorkbook == null)
                    oXlApp.Workbooks.Add();

                int rowCount = oGridData.slices.slice.rows;
                int colCount = oGridData.slices.slice.cols;
                // An empty grid returns before any sheet is added.
                if (colCount < 1 || rowCount < 1) return false;

                // Column styles sent by the server.
                var styles = oGridData?.slices?.slice?.data?.range?.Styles;
                // Missing style lists become empty sets, so every column then gets the Text
                // format.
                var numericSet = new HashSet<int>(styles?.numeric ?? new List<int>());
                var dateSet = new HashSet<int>(styles?.date ?? new List<int>());
                // numeric -> General; date -> left unset; other -> Text
                Func<int, string> fmt = c => numericSet.Contains(c) ? "General" : (dateSet.Contains(c) ? (string)null : "@");

                oWorkBook = (Microsoft.Office.Interop.Excel.Workbook)oXlApp.ActiveWorkbook;
                oSheets = (Microsoft.Office.Interop.Excel.Sheets)oWorkBook.Sheets;
                // The new sheet is inserted after the current last sheet, so each export appends a
                // tab at the end of the workbook.
                oLastSheet = (Microsoft.Office.Interop.Excel.Worksheet)oSheets[oSheets.Count];
                oSheet = (Microsoft.Office.Interop.Excel.Worksheet)oSheets.Add(System.Type.Missing, oLastSheet,
                    System.Type.Missing, System.Type.Missing);

                // For 3 columns and 5 rows this yields "C5", making the target block A1:C5, the
                // exact size of the array.
                string range = GetExcelColumnName(colCount) + rowCount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                oRange = oSheet.get_Range("A1", range);

                // Zero-based array written in a single Value2 assignment, with arr[0,0] landing in
                // A1.
                object[,] arr = new object[rowCount, colCount];

                for (int i = 0; i < rowCount; i++)
                {
                    for (int j = 0; j < colCount; j++)
                    {
                        // gridData is indexed row first, then column.
                        string cellText = oGridData.slices.slice.data.range.gridData[i][j];
                        object cellValue = cellText;
                        // Style lists hold 1-based column numbers, hence j + 1.
                        int col1 = j + 1;
                        // A numeric-column cell becomes a double so Excel stores a number, and if
                        // neither parse succeeds the text is kept; "1,5" fails the invariant Float
                        // parse, which allows no thousands separator, and under a culture with a
                        // comma decimal separator becomes 1.5.
                        if (numericSet.Contains(col1))
                        {
                            double d;
                            // JSON numbers are invariant; cell text may use the local culture instead.
                            if (double.TryParse(cellText, System.Globalization.NumberStyles.Float,
                                    System.Globalization.CultureInfo.InvariantCulture, out d)
                                || double.TryParse(cellText, System.Globalization.NumberStyles.Any,
                                    System.Globalization.CultureInfo.CurrentCulture, out d))
                                cellValue = d;
                        }
                        arr[i, j] = cellValue;
                    }
                }

                // Write number formats per run of equally formatted columns before the values,
                // then bulk-assign the whole block in one call.
                int prevCol1 = 1;
                // With 3 columns where columns 1 and 2 are numeric and column 3 is text, column 2
                // matches General and is skipped, column 3 flushes columns 1-2 as General, and the
                // pass at col1 = 4 flushes column 3 as @.
                string prevFmt = fmt(1);
                // Running to colCount + 1 gives one extra pass whose null format never matches a
                // set format, flushing the final run.
                for (int col1 = 2; col1 <= colCount + 1; col1++)
                {
                    string f = col1 <= colCount ? fmt(col1) : null;
                    if (col1 <= colCount && f == prevFmt) continue;
                    int seg = col1 - prevCol1;
                    try
                    {
                        // Resize widens the run's first column to seg columns over the block's
                        // full height; a failure here only leaves that run unformatted.
                        Microsoft.Office.Interop.Excel.Range colRange = oRange.Columns[prevCol1];
                        Microsoft.Office.Interop.Excel.Range seg2 = colRange.Resize[Missing.Value, seg];
                        if (prevFmt != null) seg2.NumberFormat = prevFmt;
                        ReleaseComObjectSafe(seg2);
                        ReleaseComObjectSafe(colRange);
                    }
                    catch { }
                    prevCol1 = col1;
                    // A date column has a null format, so it starts its own run and is left
                    // unset.
                    prevFmt = f;
                }

                // Formats come first because a column already set to @ keeps values such as 007 as
                // text instead of turning them into numbers.
                oRange.Value2 = arr;

                oRange.Columns.AutoFit();

                if (oGridData.slices.slice.data.dtsource != null)
                {
                    // Each data key becomes the ID of a cell in column A starting at row 2, so key
                    // i lands on row i + 2; the ID is the source URL with the key appended as a
                    // datakey query parameter.
                    for (int i = 0; i < oGridData.slices.slice.data.dtsource.datakey.Count; i++)
                    {
                        string sDtURL = oGridData.slices.slice.data.dtsource.url + "?datakey=" +
                            oGridData.slices.slice.data.dtsource.datakey[i];
                        Microsoft.Office.Interop.Excel.Range res = oSheet.Cells[i + 2, 1];
                        res.ID = sDtURL;
                        ReleaseComObjectSafe(res);
                    }
                }

                bResult = true;
            }
            catch (System.Exception )
            {
                bResult = false;
            }
            finally
            {
                if (oXlApp != null)
                {
                    try { oXlApp.ScreenUpdating = prevScreenUpdating; } catch { }
                    try { oXlApp.EnableEvents = prevEvents; } catch { }
                    try { oXlApp.DisplayAlerts = prevAlerts; } catch { }
                }
                // Each COM reference taken above is released whether the write succeeded or not.
                ReleaseComObjectSafe(oRange);
                ReleaseComObjectSafe(oSheet);
                ReleaseComObjectSafe(oLastSheet);
                ReleaseComObjectSafe(oSheets);
                ReleaseComObjectSafe(oWorkBook);
            }
            
            return bResult;
        }

        /// <summary>
        /// Converts a 1-based column number to its Excel letter(s); eg 1 -> A, 27 -> AA.
        /// </summary>
        /// <param name="columnNumber">1-based column number.</param>
        /// <returns>Excel column letter(s).</returns>
        private static string GetExcelColumnName(int columnNumber)
        {
            // Zero and negative numbers map to "A" rather than an empty name.
            if (columnNumber <= 0) return "A";

            var columnName = new System.Text.StringBuilder(3);
            while (columnNumber > 0)
            {
                // Subtracting 1 gives base 26 without a zero digit: 28 gives remainder 1 ('B') and
                // leaves 27 / 26 = 1, which gives remainder 0 ('A'), producing "AB".
                int dividend = (columnNumber - 1) % 26;
                columnName.Insert(0, (char)('A' + dividend));
                columnNumber = (columnNumber - 1) / 26;
            }
            return columnName.ToString();
        }

        /// <summary>
        /// Returns "Success" when a grid was written, "QUICK_DT" when the body was an agent
        /// drill-through that was run and written instead, the server's err_msg when the body is a
        /// DTException, and "Error" otherwise.
        /// </summary>
        public string InsertDataInFile()
        {
            string sRetVal = "Error";
            try
            {
                JSONGrid oGrid = null;
                byte[] responseTxt;
                string err = String.Empty;
                string headerInfo = string.Empty;
                // A failed request or empty body leaves oGrid null, so the check below returns
                // "Error".
                if (SubmitRequest(sJSONURL, sVerbType, string.Empty, null, out responseTxt, out headerInfo, out err)
                    && responseTxt != null && responseTxt.Length != 0)
                {
                    // The body is first tried as a drill-through description, and the method stops
                    // here only when that path has written a sheet; otherwise the body is parsed
                    // as a grid.
                    if (IsQuickDrillThrough(responseTxt, out err))
                    {
                        sRetVal = err;
                        return sRetVal;
                    }                   
                    JsonSerializerSettings settings = new JsonSerializerSettings();
                    settings.MissingMemberHandling = MissingMemberHandling.Ignore;
                    // Decoded as UTF-8 whatever charset the response headers name.
                    string jsonText = System.Text.Encoding.UTF8.GetString(responseTxt, 0, responseTxt.Length);
                    try
                    {
                        oGrid = JsonConvert.DeserializeObject<JSONGrid>(jsonText);
                    }
                    catch (System.Exception )
                    {
                        // Repair invalid escapes and stray quotes and retry.
                        string sanitized = SanitizeJsonForNewtonsoft(jsonText);
                        try
                        {
                            oGrid = JsonConvert.DeserializeObject<JSONGrid>(sanitized);
                        }
                        catch (System.Exception)
                        {
                            // The response may be a DTException JSON object instead of a grid;
                            // return its error text.
                            DTException dtEx = null;
                            // The DTException parse uses the unrepaired text.
                            try { dtEx = JsonConvert.DeserializeObject<DTException>(jsonText); } catch { }
                            if (dtEx != null && dtEx._slices != null && dtEx._slices._slice != null
                                && dtEx._slices._slice._data != null && dtEx._slices._slice._data.exRange != null
                                && dtEx._slices._slice._data.exRange._vals != null
                                && dtEx._slices._slice._data.exRange._vals.Count > 0)
                            {
                                string errMsg = dtEx._slices._slice._data.exRange._vals[0].err_msg;
                                // An empty message keeps "Error".
                                if (errMsg.Length > 0) { sRetVal = errMsg; }
                            }
                            return sRetVal;
                        }
                    }
                }
                // A grid with no rows counts as failure even though it parsed.
                if (oGrid == null || oGrid.slices == null || oGrid.slices.slice.data == null ||
                    oGrid.slices.slice.data.range.gridData == null || oGrid.slices.slice.data.range.gridData.Count < 1)
                {
                    return sRetVal;
                }

                if (DumpDataToSheet(oGrid))
                {
                    sRetVal = "Success";
                }
            }
            catch (System.Exception)
            {
            }
            return sRetVal;
        }

        /// <summary>
        /// Returns "DATA_KEY=" plus the session ID after an agent drill-through has been written to
        /// a sheet, "LAUNCH_URL=...&amp;DATA_KEY=..." for a web launch without writing anything,
        /// and "Error" in any other case, exceptions included.
        /// </summary>
        public string LaunchDTtoSource()
        {
            string sRetVal = "Error";
            try
            {
                JSONDTSource oGrid = null;
                byte[] responseTxt;
                string err = String.Empty;
                string headerInfo = string.Empty;
                if (SubmitRequest(sJSONURL, sVerbType, string.Empty, null, out responseTxt, out headerInfo, out err)
                    && responseTxt != null && responseTxt.Length != 0)
                {
                    JsonSerializerSettings settings = new JsonSerializerSettings();
                    settings.MissingMemberHandling = MissingMemberHandling.Ignore;
                    oGrid = JsonConvert.DeserializeObject<JSONDTSource>(System.Text.Encoding.UTF8.GetString(responseTxt, 0, responseTxt.Length));
                }
                if (oGrid == null) return sRetVal;
                // Both branches need _responseType to be "POST"; any other launch type or response
                // type falls through to "Error".
                if (oGrid._launchType == LAUNCHTYPE_AGENT && oGrid._responseType == LAUNCH_TYPE)
                {
                    err = String.Empty;
                    headerInfo = string.Empty;
                    byte[] responseAgentTxt;
                    // The payload is turned into text with ToString and sent as the UTF-8 body,
                    // and _responseType also serves as the verb of this second request.
                    byte[] reqCon = System.Text.Encoding.UTF8.GetBytes(oGrid._payLoad.ToString());
                    if (SubmitRequest(oGrid._sourceURL, oGrid._responseType, string.Empty, reqCon
                        , out responseAgentTxt, out headerInfo, out err))
                    {
                        DTOutput output = null;
                        try
                        {
                            JsonSerializerSettings settings = new JsonSerializerSettings();
                            settings.MissingMemberHandling = MissingMemberHandling.Ignore;
                            output = JsonConvert.DeserializeObject<DTOutput>(System.Text.Encoding.UTF8.GetString(responseAgentTxt, 0, responseAgentTxt.Length));
                            
                            if (output != null && output._oGrid != null)
                            {
                                JSONGrid forDTGrid = null;

                                try
                                {
                                    // _oGrid is a JSON string nested inside the agent response, so
                                    // it needs a parse of its own.
                                    forDTGrid = JsonConvert.DeserializeObject<JSONGrid>(output._oGrid);
                                }
                                catch (System.Exception)
                                {
                                    forDTGrid = JsonConvert.DeserializeObject<JSONGrid>(
                                        SanitizeJsonForNewtonsoft(output._oGrid));
                                }
                                if (DumpDataToSheet(forDTGrid))
                                {
                                    sRetVal = "DATA_KEY=" + output._sessionID.ToString();
                                }
                            }
                        }
                        catch (System.Exception)
                        {

                        }
                    }
                }
                else if (oGrid._launchType == LAUNCHTYPE_WEB && oGrid._responseType == LAUNCH_TYPE)
                {
                    // The caller receives the source URL and data key to open; no sheet is created
                    // on this path.
                    return "LAUNCH_URL=" + oGrid._sourceURL + "&DATA_KEY=" + oGrid._datakey;
                }             
            }
            catch (System.Exception )
            {
            }
            return sRetVal;
        }

        /// <summary>
        /// Runs the same agent drill-through as LaunchDTtoSource but returns only true or false,
        /// setting sMessage to "QUICK_DT" on success and leaving "FAILED" otherwise. A body that is
        /// not a drill-through description, or has no payload, returns false so the caller goes on
        /// to treat it as a grid. The inner grid gets no repair retry here.
        /// </summary>
        private bool IsQuickDrillThrough(byte[] dtData, out string sMessage)
        {
            JSONDTSource oGrid = null;
            bool bRetVal = false;
            sMessage = "FAILED";
            string err = string.Empty;
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.MissingMemberHandling = MissingMemberHandling.Ignore;
                oGrid = JsonConvert.DeserializeObject<JSONDTSource>(System.Text.Encoding.UTF8.GetString(dtData, 0, dtData.Length));
                if (oGrid == null || oGrid._payLoad == null) return bRetVal;
                if (oGrid._launchType == LAUNCHTYPE_AGENT && oGrid._responseType == LAUNCH_TYPE)
                {
                    err = String.Empty;
                    string headerInfo = string.Empty;
                    byte[] responseAgentTxt;
                    byte[] reqCon = System.Text.Encoding.UTF8.GetBytes(oGrid._payLoad.ToString());
                    if (SubmitRequest(oGrid._sourceURL, oGrid._responseType, string.Empty, reqCon
                        , out responseAgentTxt, out headerInfo, out err))
                    {
                        DTOutput output = null;
                        try
                        {
                            output = JsonConvert.DeserializeObject<DTOutput>(System.Text.Encoding.UTF8.GetString(responseAgentTxt, 0, responseAgentTxt.Length));
                            
                            if (output != null && output._oGrid != null)
                            {
                                JSONGrid forDTGrid = null;
                                forDTGrid = JsonConvert.DeserializeObject<JSONGrid>(output._oGrid);
                                if (DumpDataToSheet(forDTGrid))
                                {
                                    sMessage= "QUICK_DT";
                                    bRetVal = true;
                                }
                            }
                        }
                        catch (System.Exception)
                        {

                        }
                    }
                }
             }
            catch (System.Exception)
            {
                
            }
            return bRetVal;
        }
        /// <summary>
        /// Submit verb
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="verb">Verb</param>
        /// <param name="cookies">Cookie</param>
        /// <param name="bytesIn">Byte</param>
        /// <param name="response">Response</param>
        /// <param name="responseHeaders">Header info</param>
        /// <param name="err">ErrorMessage</param>
        /// <returns>Success or not</returns>
        public static bool SubmitRequest(string url, string verb, string cookies,
            byte[] bytesIn, out byte[] response, out string responseHeaders, out string err)
        {
            response = null;
            err = string.Empty;
            responseHeaders = string.Empty;
            bool bRetVal = false;

            try
            {
                string headers = "Content-Type: application/json\r\nAccept: application/json\r\nPragma: no-cache\r\n";

                SVConnector x = new SVConnector();
                byte[] response1 = ((ISVConnector5)x).SendHttpRequest4(url.ToString(), verb, bytesIn, headers, out cookies);

                responseHeaders = cookies;
                response = response1;

                if (GetStatusCode(cookies) == "204")
                {
                    bRetVal = true;
                }
                else if (GetStatusCode(cookies) != "200")
                {
                    if (GetStatusCode(cookies) == "204")
                    {
                        bRetVal = true;
                    }
                    else
                        bRetVal = false;
                }
                else if (response1 != null)
                {
                    if (response1.Length != 0)
                    {
                        response = response1;
                        bRetVal = true;

                    }
                }
                else
                    bRetVal = false;

            }
            catch (System.Exception)
            {
                // Connector errors and status-parsing failures both end here as false.
                bRetVal = false;
            }
            return bRetVal;
        }

        /// <summary>
        /// Takes the token after the first space, so "HTTP/1.1 204 No Content" yields "204"; null
        /// header text yields an empty string, which SubmitRequest treats as a failing status, and
        /// text with no space throws IndexOutOfRangeException, which SubmitRequest catches.
        /// </summary>
        private static string GetStatusCode(string responseHeader)
        {
            string sStatusCode = string.Empty;
            if (responseHeader != null)
            {
                string[] sTokens = responseHeader.Split(' ');
                sStatusCode = sTokens[1];
            }
            return sStatusCode;
        }
    }
}
