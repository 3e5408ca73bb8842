/*
 * Static helpers shared by the add-in. SubmitRequest sends HTTP calls through the Smart View
 * connector and judges success from the status line in the returned headers, and DisplayException
 * shows a server error message. The other helpers escape XML text, map a few HTML tags to RTF, put
 * RTF on the clipboard from an STA thread, find PowerPoint text boxes, and convert JSON to nested
 * HTML lists and grid XML to a two-dimensional array. The class has no fields, so the methods
 * share no state and can be called in any order.
 */
using System;
using System.Globalization;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using CommonUtils;
using Oracle.SmartView.Interop.SVRC;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.PBCS;

namespace B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F
{
    public class Util
    {
        #region HTTP Submit request and check response status.
        /// <summary>
        /// Description :  Method is responsible for sending http request to oracle cloud server.
        /// Parameters  : 
        ///     @url - URL to send to server
        ///     @verb - GET OR POST
        ///     @cookies - send the cookies if required 
        ///     @bytesIn - data to be sent
        ///     @response - response returned from server
        ///     @responseHeaders - response returned in headers    
        ///     @err - error messages     
        /// </summary>
        public static bool SubmitRequest(string url, string verb, string cookies, byte[] bytesIn,
            out byte[] response, out string responseHeaders, out string err)
        {
            // Outputs are set before the try so they hold defined values even when the call
            // throws; err stays empty on every path.
            response = null;
            err = string.Empty;
            responseHeaders = string.Empty;
            bool isSuccess = false;
            try
            {
                ISVConnector5 obj = new SVConnectorClass();
                // The caller's header text goes in, and the same variable receives the response
                // headers, which begin with the status line.
                string returncookies = cookies;
                
                byte[] byteInfo = obj.SendHttpRequest4(url.ToString(), verb, bytesIn, returncookies,out returncookies);

                responseHeaders = returncookies;
                response = byteInfo;

                string responseCode = GetStatusCode(returncookies);

                // A 204 counts as success even when response is null or empty.
                if (responseCode == "204") // 204 is the status code for a request that returns no content.
                {
                    isSuccess = true;
                }
                else if (responseCode == "200" || responseCode == "201") // this is 200 status code for GET and 201 is status code for POST
                {
                    // For 200 or 201, success also needs a non-empty body; a null or zero-length
                    // body leaves isSuccess false.
                    if (response == null) //if the response has no content and code 200
                    {
                        isSuccess = false;
                    }
                    else if (response.Length > 0)
                    {
                        response = byteInfo;
                        isSuccess = true;
                    }

                }
                else
                {
                    isSuccess = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including GetStatusCode failing on header text with no space,
                // yields false with response and headers as far as they were already assigned.
                isSuccess = false;
            }
            return isSuccess;
        }
        /// <summary>
        /// Returns the second space-separated token, or an empty string for null; "HTTP/1.1 404 Not
        /// Found" yields "404", while text with no space, including an empty string, throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string GetStatusCode(string responseHeader)
        {
            string status = string.Empty;
            if (responseHeader != null)
            {
                status = responseHeader.Split(' ')[1];
            }
            return status;
        }

        /// <summary>
        /// Display error messages
        /// </summary>
        /// <param name="response">Http response body</param>
        public static void DisplayException(Byte[] response)
        {
            // Only a non-empty body is parsed; a body that is not JSON throws out of this method,
            // and a reply without localizedMessage shows nothing.
            if (response != null && response.Length > 0)
            {
                ErrorResponse errorResponse = JsonConvert.DeserializeObject<ErrorResponse>(System.Text.Encoding.UTF8.GetString(response, 0, response.Length));

                if (errorResponse!=null && errorResponse.localizedMessage!=null)
                    MessageBoxCultured.Show(errorResponse.localizedMessage, PritaLor.Resources.Strings.STR_CAPTION,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        /// <summary>
        /// Description : Method is responsible to encode the string
        /// encode &	-> &amp; 
        /// encode <    -> &lt;
        /// encode >	-> &gt;
        /// encode '	-> &apos;
        /// encode "	-> &quot;
        /// </summary>
        /// <param name="xml">xml string</param>
        /// <returns>encoded string</returns>
        public static string EncodeString(string xml)
        {
            // encode &	-> &amp; 
            xml = xml.Replace("&", "&amp;");
            // encode <    -> &lt;
            xml = xml.Replace("<", "&lt;");
            // encode >	-> &gt;
            xml = xml.Replace(">", "&gt;");
            // encode '	-> &apos;
            xml = xml.Replace("'", "&apos;");
            // encode "	-> &quot;
            xml = xml.Replace("\"", "&quot;");

            // The ampersand is replaced first so the '&' of the entities added afterwards is not
            // escaped again; a null input throws NullReferenceException.
            return xml;
        }

        /// <summary>
        /// Description : Method to convert HTML to RTF.
        /// </summary>
        /// <param name="html"> HTML of Grid</param>
        /// <param name="footer">POV of Grid</param>
        /// <returns>return RTF</returns>
        public static string HtmlToRtf(string html, string footer)
        {
            // Only these exact lowercase tags are mapped; any other markup and RTF control
            // characters such as '\', '{' and '}' pass through unchanged.
            string body = html;

            body = body.Replace("<b>", "\\b ");
            body = body.Replace("</b>", "\\b0 ");
            body = body.Replace("<i>", "\\i ");
            body = body.Replace("</i>", "\\i0 ");
            body = body.Replace("<u>", "\\ul ");
            body = body.Replace("</u>", "\\ul0 ");
            body = body.Replace("<br>", "\\line ");
            // \cf1 selects entry 1 of the color table defined below, and \cf0 returns to the
            // default color.
            body = body.Replace("<font color=\"red\">", "\\cf1 ");
            body = body.Replace("</font>", "\\cf0 ");

            // Wraps the body in an RTF group with a one-entry color table, then appends two line
            // breaks and the footer in color 1; the last brace closes the group opened by {\rtf1.
            return (@"{\rtf1\ansi {\colortbl; \red120\green120\blue120;}" + body + @"\line\line{\cf1 " + footer + "}" + "}");
        }

        /// <summary>
        /// Description : Method to copy RTF To clipboard.
        /// </summary>
        /// <param name="rtf">RTF text</param>
        /// <returns>void</returns>
        public static void CopyRTFtoClipboardSTA(string rtf)
        {
            // Clipboard calls need an STA thread, so an STA caller writes directly and any other
            // caller hands the work to a new STA thread.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                Clipboard.Clear();
                Clipboard.SetText(rtf, TextDataFormat.Rtf);
                return;
            }

            // Holds an exception raised on the worker so it can be rethrown on the calling thread
            // after Join.
            Exception threadEx = null;
            Thread staThread = new Thread(() =>
            {
                try
                {
                    Clipboard.Clear();
                    Clipboard.SetText(rtf, TextDataFormat.Rtf);
                }
                catch (Exception ex)
                {
                    threadEx = ex;
                }
            });
            staThread.SetApartmentState(ApartmentState.STA);
            staThread.Start();
            // Join blocks until the worker ends, so the method returns only once the RTF is on the
            // clipboard or the error is known.
            staThread.Join();
            if (threadEx != null)
                throw threadEx;
        }

        /// <summary>
        /// Description: Function to get Text Box 
        /// </summary>
        /// <param name="slide">Slide</param>
        /// <param name="textBoxName">textBoxName</param>
        /// <returns>Shape</returns>
        public static Shape GetTextBoxByName(Slide slide, string textBoxName)
        {
            // Returns the first text-box shape whose name matches without regard to case; other
            // shape kinds with that name are skipped, and null means no match.
            foreach (Shape shape in slide.Shapes)
            {
                if (shape.Type == MsoShapeType.msoTextBox && shape.Name.Equals(textBoxName, StringComparison.OrdinalIgnoreCase))
                {
                    return shape;
                }
            }
            return null;
        }

        /// <summary>
        /// Example with SkipKeys {"b"}: {"a":1,"b":{"c":2}} becomes
        /// &lt;ul&gt;&lt;li&gt;&lt;b&gt;a&lt;/b&gt;:
        /// 1&lt;/li&gt;&lt;/ul&gt;&lt;ul&gt;&lt;li&gt;&lt;b&gt;c&lt;/b&gt;:
        /// 2&lt;/li&gt;&lt;/ul&gt;. The top level must be a JSON object or JObject.Parse throws,
        /// and the set is only read.
        /// </summary>
        public static string JsonToHtml(string jsonString, ref HashSet<string> SkipKeys)
        {

            JObject root = JObject.Parse(jsonString);
            StringBuilder sb = new StringBuilder();
            BuildHtml(root, sb, ref SkipKeys);
            return sb.ToString();
        }

        private static void BuildHtml(JToken token, StringBuilder sb, ref HashSet<string> SkipKeys)
        {
            if (token is JObject obj)
            {
                foreach (var prop in obj.Properties())
                {
                    // A skipped key adds no label or list item; its value is rendered in place, so
                    // the children of a skipped object appear at the parent's level.
                    if (SkipKeys.Contains(prop.Name))
                    {
                        BuildHtml(prop.Value, sb, ref SkipKeys);
                    }
                    else
                    {
                        // Each shown property gets its own ul, so sibling properties appear as
                        // separate one-item lists.
                        sb.Append("<ul>");
                        sb.Append($"<li><b>{prop.Name}</b>: ");
                        BuildHtml(prop.Value, sb, ref SkipKeys);
                        sb.Append("</li>");
                        sb.Append("</ul>");
                    }

                }
            }
            else if (token is JArray array)
            {
                sb.Append("<ul>");
                foreach (var item in array)
                {
                    sb.Append("<li>");
                    BuildHtml(item, sb, ref SkipKeys);
                    sb.Append("</li>");
                }
                sb.Append("</ul>");
            }
            else
            {
                // Scalars are appended with JToken.ToString, so strings appear without quotes and
                // without HTML escaping.
                sb.Append(token.ToString());
            }
        }


        /// <summary>
        /// Converts the Grid XML to Datatable.
        /// </summary>
        /// <param name="gridxml">Grid Xml</param>
        /// <param name="pov">POV</param>
        /// <param name="numColDims">No of Col dimension</param>
        /// <param name="numRowDims">No of Row dimension</param>
        /// <param name="titleRowID">Title Row ID</param>
        /// <param name="rowcolpos">Row Column Pos</param> 
        public static object[,] GetDataTableFromGridXML(string gridxml, out string pov, out int numColDims, out int numRowDims, out int titleRowID, out Dictionary<string, int> rowcolpos)
        {
            // Each slice replaces objdata, so only the last slice's array is returned, and a grid
            // with no slice elements returns null.
            object[,] objdata = null;

            // Read the Grid Xml into XML doc
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(gridxml);

            pov = "";
            numRowDims = 0;
            numColDims = 0;
            // Starts at -1 so that after the +1 below a grid with no titlerow skips no rows, while
            // titlerow="n" skips n+1 rows.
            Int32 headerCount = -1;


            //Retrieve Row Columns and POV info
            XmlNodeList dims = xmlDoc.SelectNodes("//dims/dim");
            Dictionary<string, Int32> rowcolposlocal = new Dictionary<string, int>();
            foreach (XmlNode dim in dims)
            {
                foreach (XmlAttribute attr in dim.Attributes)
                {
                    if (attr.Name == "row")
                    {
                        numRowDims++;
                        Int32 rowpos = 1;
                        // TryParse writes 0 when the value is not a number, so the preset 1 does
                        // not survive a failed parse; a dim without a name attribute throws
                        // NullReferenceException.
                        Int32.TryParse(attr.Value, out rowpos);
                        rowcolposlocal[dim.Attributes["name"].Value] = rowpos;
                    }
                    else if (attr.Name == "col")
                    {
                        numColDims++;
                        Int32 colpos = 1;
                        Int32.TryParse(attr.Value, out colpos);
                        rowcolposlocal[dim.Attributes["name"].Value] = colpos;
                    }
                    else if (attr.Name == "pov")
                    {
                        // Several pov values are joined in document order, so "A" then "B" gives
                        // "A->B".
                        if (pov.Length > 0)
                        {
                            pov += "->";
                        }
                        pov += attr.Value;
                    }
                    else if (attr.Name == "titlerow")
                    {
                        Int32.TryParse(attr.Value, out headerCount);
                    }
                }
            }

            headerCount += 1;

            titleRowID = headerCount;
            rowcolpos = rowcolposlocal;

            // Get the slice XML containing the grid data
            XmlNodeList sliceList = xmlDoc.SelectNodes("//slice");
            foreach (XmlNode slice in sliceList)
            {
                // Example: titlerow="1" gives headerCount 2, so rows="5" cols="3" yield rowCount 3
                // and a counter starting at 6, the first value after two header rows in the
                // row-major vals list.
                Int32 rowCount = Int32.Parse(slice.Attributes["rows"].Value) - headerCount;

                Int32 colCount = Int32.Parse(slice.Attributes["cols"].Value);
                Int32 counter = headerCount * colCount;

                //get data
                XmlNode data = slice.SelectSingleNode("data").SelectSingleNode("range");
                XmlNode valsNode = data.SelectSingleNode("vals");
                XmlNode typesNode = data.SelectSingleNode("types");

                //get raw data and data types
                string valsStr = valsNode.InnerText;
                string[] typesStr = typesNode.InnerText.Split('|');

                // split the names of data elements
                string[] vals = valsStr.Split('|');

                // create data table
                objdata = new object[rowCount, colCount];
                for (int row = 0; row < rowCount; row++)
                {
                    for (int col = 0; col < colCount; col++)
                    {
                        // Cells beyond the end of vals become empty strings; typesStr is indexed
                        // with the same counter, so types must have at least as many entries as
                        // vals.
                        if (counter < vals.Count())
                        {
                            // A double that fails invariant-culture parsing is stored as 0, and
                            // every other type is stored as a trimmed string.
                            if (typesStr[counter] == "2" /*data type double*/)
                            {
                                double val = 0;
                                string strVal = vals[counter];
                                double.TryParse(strVal, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out val);
                                objdata[row, col] = val;
                            }
                            else
                            {
                                objdata[row, col] = vals[counter].Trim();
                            }
                            counter++;
                        }
                        else
                        {
                            objdata[row, col] = string.Empty;
                        }
                    }
                }
            }
            return objdata;
        }
    }
}
