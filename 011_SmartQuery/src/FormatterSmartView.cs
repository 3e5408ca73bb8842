/*
 * Converts between the XML exchanged with Smart View requests and this program's query model. For
 * output, each Serialize method loads a fixed XML template and passes the parsed document to a
 * static Build helper, which fills or replaces the template's placeholder content. The method then
 * returns the resulting XML, or the unmodified template string if any step throws. Grid results go
 * through Serialize, which writes the dims list with BuildDimSection and the slice with
 * BuildDataSection; BuildDataSection in turn uses BuildPipes to flatten the DataSet into four
 * parallel pipe-delimited strings. For input, InitializeFromSlice, InitializeFromCube and
 * InitializeFromView read request or view XML and fill in a Query's grid, name, ID and connection.
 */
using Oracle.SmartView.Interop.SVRC;
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Xml;

namespace SmartQuery
{
    /// <summary>
    /// The only per-instance state is the cached no-data grid string. Every Build helper is static
    /// and works only on the XmlDocument and arguments it is given.
    /// </summary>
    internal class FormatterSmartView : Formatter
    {
        /// <summary>
        /// Lazily filled cache of the no-data grid XML. It stays null until DEFAULT_GRID_RENDER is
        /// first read.
        /// </summary>
        private string _default_grid_string;
        /// <summary>
        /// Returns the grid template with the resource no-data text substituted for every {0}
        /// placeholder, so each placeholder cell becomes '#' followed by that text. An empty cached
        /// value counts as not cached, so it is rebuilt on the next read.
        /// </summary>
        internal string DEFAULT_GRID_RENDER
        {
            get
            {
                if (String.IsNullOrEmpty(_default_grid_string))
                {
                    _default_grid_string = String.Format(DEFAULT_GRID_RENDER_FMT, Properties.Resources.STR_NO_DATA);
                }
                return _default_grid_string;
            }
        }

        /// <summary>
        /// Wraps the no-data grid in a res_ExecuteQuery root so that the PATH_*_RES_EXECUTE_QUERY
        /// XPaths resolve against it. A new string is built on every read rather than cached.
        /// </summary>
        internal string DEFAULT_EXECUTE_QUERY
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("<res_ExecuteQuery>{0}</res_ExecuteQuery>", DEFAULT_GRID_RENDER);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Produces the grid XML for a DataSet, wrapped in res_ExecuteQuery when fExecuteQuery is
        /// true. The no-data template is returned unchanged when the DataSet has no row axes, no
        /// column axes or no values. It is also returned when any build step throws, because the
        /// exception is swallowed before returnstr is reassigned.
        /// </summary>
        internal string Serialize(DataSet dataSet, bool fExecuteQuery, Query query)
        {
            string returnstr = fExecuteQuery? DEFAULT_EXECUTE_QUERY: DEFAULT_GRID_RENDER; 
            if (dataSet.Row.Count > 0 && dataSet.Column.Count > 0 && dataSet.Value.Length > 0)
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    // Parsing the template gives BuildDimSection and BuildDataSection the dims and
                    // slice nodes they overwrite. Their XPaths only resolve if fExecuteQuery
                    // matches the template chosen above.
                    doc.LoadXml(returnstr);
                    BuildDimSection(dataSet, doc, fExecuteQuery, query);
                    // fOnCellPOV is false here, so the slice holds only the column header rows and
                    // the data rows, with no POV row.
                    BuildDataSection(dataSet, doc, fExecuteQuery, query, false);

                    returnstr = doc.OuterXml;
                }
                catch (Exception)
                {
                }
            }
            return returnstr;
        }

        /// <summary>
        /// Flattens the grid into row-major cells, and every cell adds one token to each of the
        /// four builders so their separator counts stay aligned. Empty-cell tokens carry no pipe
        /// and get a separator only when sbVals already has content; header and data tokens carry
        /// their own leading pipe. Layout: an optional POV row, then one header row per column-axis
        /// dimension, then one row per data line, each starting with one cell per row-axis
        /// dimension. On return nRowCount and nColCount hold the final grid size.
        /// </summary>
        private static void BuildPipes(DataSet dataSet, out StringBuilder sbVals, out StringBuilder sbTypes, out StringBuilder sbStatus, out int nRowCount, out int nColCount, bool fOnCellPOV,  Query query, out StringBuilder sbTxts)
        {
            int nOnCellCount = 0;
            int nRowAxisPipes = 0;
            sbVals = new StringBuilder();
            sbTypes = new StringBuilder();
            sbStatus = new StringBuilder();
            sbTxts = new StringBuilder();
            // The data column count comes from the first column axis, and every other column axis
            // is read with the same j range. Column must therefore hold at least one axis, and
            // each axis needs at least that many member names.
            nColCount = dataSet.Column[0].MemberNames.Length;
            // Starts as the number of header rows, one per column-axis dimension. Data rows and
            // the POV row are added later.
            nRowCount = dataSet.Column.Count;
            int nOffCols = 0;

            if (fOnCellPOV)
            {
                nOnCellCount = query.CurrentGrid.POV.Count;
                // Equivalent to nColCount < nOnCellCount. Whichever is narrower, the POV row or
                // the data columns, gets padded so both span the same width. Example: 3 data
                // columns and 5 POV members give nRowAxisPipes = 2, adding two empty cells to
                // every header and data row. With 5 columns and 3 POV members, nOffCols = 2
                // instead, adding two empty cells to the POV row.
                if (dataSet.Row.Count + nColCount < nOnCellCount + dataSet.Row.Count)
                {
                    nRowAxisPipes = (nOnCellCount + dataSet.Row.Count) - (dataSet.Row.Count + nColCount);
                }
                else
                {
                    nOffCols = (dataSet.Row.Count + nColCount) - (nOnCellCount + dataSet.Row.Count);
                }

                // Leading empty cells under the row-axis headers line the POV members up with the
                // data columns.
                for (int i = 0; i < dataSet.Row.Count; i++)
                {
                    if (sbVals.Length > 0)
                    {
                        sbVals.Append(PIPE);
                        sbTypes.Append(PIPE);
                        sbStatus.Append(PIPE);
                        sbTxts.Append(PIPE);
                    }

                    // sbTxts gets no token for an empty cell. The separator appended above is
                    // enough to keep its cell count in step with the other builders.
                    sbVals.Append(VALUE_EMPTY);
                    sbTypes.Append(TYPE_EMPTY);
                    sbStatus.Append(STATUS_EMPTY);
                }

                for (int j = 0; j < nOnCellCount; j++)
                {
                    // A POV entry with no selected member falls back to its dimension caption.
                    if (null == query.CurrentGrid.POV[j].PointOfViewMember)
                    {
                        sbVals.AppendFormat(FMT_PIPE_VALUE, query.CurrentGrid.POV[j].DimensionCaption);
                    }
                    else
                    {
                        sbVals.AppendFormat(FMT_PIPE_VALUE, query.CurrentGrid.POV[j].PointOfViewMember.Name);
                    }
                    sbTypes.Append(TYPE_HEADER);
                    sbStatus.Append(STATUS_HEADER);
                    // Text for POV cells is left blank.
                    sbTxts.Append(PIPE);
                }

                for (int k = 0; k < nOffCols; k++)
                {
                    sbVals.Append(PIPE);
                    sbTypes.Append(PIPE);
                    sbStatus.Append(PIPE);
                    sbTxts.Append(PIPE);
                }
            }

            // One header row per column-axis dimension i, holding that dimension's member captions
            // across the data columns.
            for (int i = 0; i < nRowCount; i++)
            {
                for (int j = 0; j < dataSet.Row.Count; j++)
                {
                    // The separator is skipped only while sbVals is still empty, which keeps a
                    // leading pipe off the grid's first cell. Every later empty cell is separated
                    // from the one before it.
                    if (sbVals.Length > 0)
                    {
                        sbVals.Append(PIPE);
                        sbTypes.Append(PIPE);
                        sbStatus.Append(PIPE);
                        sbTxts.Append(PIPE);
                    }

                    sbVals.Append(VALUE_EMPTY);
                    sbTypes.Append(TYPE_EMPTY);
                    sbStatus.Append(STATUS_EMPTY);
                }

                for (int j = 0; j < nColCount; j++)
                {
                    // Header captions are written to both vals and txts.
                    sbVals.AppendFormat(FMT_PIPE_VALUE, dataSet.Column[i].MemberNames[j].CaptionInGrid);
                    sbTypes.Append(TYPE_HEADER);
                    sbStatus.Append(STATUS_HEADER);
                    sbTxts.AppendFormat(FMT_PIPE_VALUE, dataSet.Column[i].MemberNames[j].CaptionInGrid);
                }

                // Pads each header row out to the POV width when the POV row is wider than the
                // data.
                for (int j = 0; j < nRowAxisPipes; j++)
                {
                    sbVals.Append(PIPE);
                    sbTypes.Append(PIPE);
                    sbStatus.Append(PIPE);
                    sbTxts.Append(PIPE);
                }
            }
            // Integer division: each data row consumes nColCount values, so 6 values over 3
            // columns give 2 data rows and any remainder is not emitted. If the first column axis
            // has no members, this divides by zero and Serialize's catch returns the no-data
            // template.
            int nDataArrayRowCount = dataSet.Value.Length / nColCount;
            for (int i = 0; i < nDataArrayRowCount; i++)
            {
                nRowCount++;

                // Each row axis supplies its i-th member caption as the row header. Every row axis
                // therefore needs at least nDataArrayRowCount member names.
                foreach(var row in dataSet.Row)
                {
                    sbVals.AppendFormat(FMT_PIPE_VALUE, row.MemberNames[i].CaptionInGrid);
                    sbTypes.Append(TYPE_HEADER);
                    sbStatus.Append(STATUS_HEADER);
                    sbTxts.AppendFormat(FMT_PIPE_VALUE, row.MemberNames[i].CaptionInGrid);
                }

                // Values are stored row-major: data row i spans Value[i*nColCount] through
                // Value[i*nColCount + nColCount - 1].
                int nDataIndex = i * nColCount;
                for (int j = nDataIndex; j < nDataIndex + nColCount; j++)
                {
                    sbVals.AppendFormat(FMT_PIPE_VALUE, dataSet.Value[j]);
                    sbTypes.Append(TYPE_DATA);

                    // If a status is missing or fails to convert, STATUS_DATA is written instead.
                    // A status token is still written for every data cell, so the strings stay
                    // aligned.
                    try
                    {
                        sbStatus.AppendFormat(FMT_PIPE_VALUE, EssbaseStatus2SvStatus(dataSet.DataCellStatus[j]));
                    }
                    catch (Exception)
                    {
                        sbStatus.Append(STATUS_DATA);
                    }
                    sbTxts.Append(PIPE);
                }

                for (int j = 0; j < nRowAxisPipes; j++)
                {
                    sbVals.Append(PIPE);
                    sbTypes.Append(PIPE);
                    sbStatus.Append(PIPE);
                    sbTxts.Append(PIPE);
                }
            }

            // The POV row was written before the header rows but is only counted now.
            if (fOnCellPOV)
            {
                nRowCount++;
            }
            // Final width is the data columns plus one leading cell per row-axis dimension plus
            // any padding. With 3 columns, 1 row axis, 1 column axis, 2 data rows and no POV, the
            // grid is 4 wide and 1 + 2 = 3 rows tall, 12 cells in all.
            nColCount = nColCount + (dataSet.Row.Count + nRowAxisPipes);
        }

        /// <summary>
        /// Lists the current grid's dimensions as res_EnumDims XML. With no POV entries, the
        /// template is returned as is, including its single placeholder dim with empty attributes.
        /// Otherwise BuildEnumDims replaces the dimList contents.
        /// </summary>
        internal string SerializeEnumDims(Query query)
        {
            string returnstr = ENUM_DIMS_RES;
            if (query.CurrentGrid.POV.Count > 0)
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(returnstr);
                    BuildEnumDims(doc, query);
                    returnstr = doc.OuterXml;
                }
                catch (Exception)
                {
                }
            }
            return returnstr;
        }

        /// <summary>
        /// Serializes child members under a res_EnumChildren root. A non-negative overflow adds an
        /// overflow element, even though this template has none.
        /// </summary>
        internal string SerializeEnumChildren(System.Collections.Generic.List<Member> mbrs, int overflow)
        {
            string returnstr = ENUM_CHILDREN_RES;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(returnstr);
                BuildEnumMembers(doc, mbrs, overflow, "res_EnumChildren");
                returnstr = doc.OuterXml;
            }
            catch (Exception)
            {
            }

            return returnstr;
        }
        /// <summary>
        /// Same as SerializeEnumChildren but under res_EnumMembers. A negative overflow drops the
        /// template's overflow element, because BuildEnumMembers clears the root first.
        /// </summary>
        internal string SerializeEnumMembers(System.Collections.Generic.List<Member> mbrs, int overflow)
        {
            string returnstr = ENUM_MEMBERS_RES;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(returnstr);
                BuildEnumMembers(doc, mbrs, overflow, "res_EnumMembers");
                returnstr = doc.OuterXml;
            }
            catch (Exception)
            {
            }

            return returnstr;
        }

        /// <summary>
        /// Rebuilds the named root: an optional overflow, then mbrs, atts and mbrDesc, each holding
        /// one pipe-joined entry per member in list order. For members A with 3 children and B with
        /// none, mbrs is 'A|B' from the unique names, atts is '2|0' and mbrDesc joins the captions.
        /// An empty list yields three empty elements. If the root is absent from the loaded
        /// template, rootNode is null and the caller's catch returns the template.
        /// </summary>
        private static void BuildEnumMembers(XmlDocument doc, System.Collections.Generic.List<Member> mbrs, int overflow, string root)
        {
            XmlNode rootNode = doc.SelectSingleNode(root);
            XmlElement txtElement;

            rootNode.RemoveAll();

            if (overflow >= 0)
            {
                txtElement = doc.CreateElement("overflow");
                txtElement.InnerText = overflow.ToString();
                rootNode.AppendChild(txtElement);
            }

            XmlElement memberElement = doc.CreateElement("mbrs");
            XmlElement attrsElement = doc.CreateElement("atts");
            XmlElement mbrDescElement = doc.CreateElement("mbrDesc");
            XmlAttribute uniqueAttr = doc.CreateAttribute("enc");
            uniqueAttr.Value = "1";
            // An XmlAttribute can belong to only one element, so the first two elements get clones
            // and the original goes to the last.
            memberElement.Attributes.Append((XmlAttribute)uniqueAttr.Clone());
            attrsElement.Attributes.Append((XmlAttribute)uniqueAttr.Clone());
            mbrDescElement.Attributes.Append(uniqueAttr);

            System.Collections.Generic.List<string> mbrDescList = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> mbrAttrs = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> mbrNames = new System.Collections.Generic.List<string>();
            for (int i = 0; i < mbrs.Count; i++)
            {
                mbrDescList.Add(mbrs[i].Caption);
                mbrAttrs.Add((mbrs[i].ChildrenCardinality > 0) ? "2" : "0");
                mbrNames.Add(mbrs[i].UniqueName);
            }
            memberElement.InnerText = string.Join(PIPE, mbrNames.ToArray());

            attrsElement.InnerText = string.Join(PIPE, mbrAttrs.ToArray());
            mbrDescElement.InnerText = string.Join(PIPE, mbrDescList.ToArray());

            rootNode.AppendChild(memberElement);
            rootNode.AppendChild(attrsElement);
            rootNode.AppendChild(mbrDescElement);
        }

        /// <summary>
        /// Serializes per-member attributes for dimension dim into res_QueryMembers. On any failure
        /// the template, with its sample content, is returned unchanged.
        /// </summary>
        internal string SerializeQueryMembers(System.Collections.Generic.List<Member> mbrs, string dim)
        {
            string returnstr = QUERY_MEMBERS_RES;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(returnstr);
                BuildQueryMembers(doc, mbrs, dim);
                returnstr = doc.OuterXml;
            }
            catch (Exception)
            {
            }

            return returnstr;
        }

        /// <summary>
        /// Replaces all template content. One mbrAttrs block per member comes first, named by dim
        /// with attr 0 and empty UDA, attribute and attrType children, and the summary elements
        /// follow. Only mbrs, atts and mbrDesc get enc=1, and alsTbl and allGenerations are left
        /// empty.
        /// </summary>
        private static void BuildQueryMembers(XmlDocument doc, System.Collections.Generic.List<Member> mbrs, string dim)
        {
            XmlNode rootNode = doc.SelectSingleNode("res_QueryMembers");

            rootNode.RemoveAll();
            for (int i = 0; i < mbrs.Count; i++)
            {
                XmlElement attrsElement = doc.CreateElement("mbrAttrs");
                XmlElement udaElement = doc.CreateElement("UDA");
                XmlElement attribElement = doc.CreateElement("attribute");
                XmlElement attrTypeElement = doc.CreateElement("attrType");
                XmlAttribute nameAttr = doc.CreateAttribute("name");
                nameAttr.Value = dim;
                XmlAttribute attrAttr = doc.CreateAttribute("attr");
                attrAttr.Value = "0";
                attrsElement.AppendChild(udaElement);
                attrsElement.AppendChild(attribElement);
                attrsElement.AppendChild(attrTypeElement);
                attrsElement.Attributes.Append(nameAttr);
                attrsElement.Attributes.Append(attrAttr);
                rootNode.AppendChild(attrsElement);
            }

            XmlElement memberElement = doc.CreateElement("mbrs");
            XmlElement attrsElement2 = doc.CreateElement("atts");
            XmlElement mbrDescElement = doc.CreateElement("mbrDesc");
            XmlElement mbrFormulaElement = doc.CreateElement("mbrFormula");
            XmlElement mbrExpenseElement = doc.CreateElement("mbrExpense");
            XmlElement mbrAliasElement = doc.CreateElement("mbrAlias");
            XmlElement mbrGenElement = doc.CreateElement("mbrGen");
            XmlElement mbrLevelElement = doc.CreateElement("mbrLevel");
            XmlElement mbrGenNameElement = doc.CreateElement("mbrGenName");
            XmlElement mbrLevelNameElement = doc.CreateElement("mbrLevelName");
            XmlElement dimElement = doc.CreateElement("dim");
            XmlElement alsTblElement = doc.CreateElement("alsTbl");
            XmlElement allGenElement = doc.CreateElement("allGenerations");

            rootNode.AppendChild(dimElement);
            rootNode.AppendChild(alsTblElement);
            rootNode.AppendChild(allGenElement);
            rootNode.AppendChild(memberElement);
            rootNode.AppendChild(memberElement);
            rootNode.AppendChild(attrsElement2);
            rootNode.AppendChild(mbrDescElement);
            rootNode.AppendChild(mbrFormulaElement);
            rootNode.AppendChild(mbrExpenseElement);
            rootNode.AppendChild(mbrAliasElement);
            rootNode.AppendChild(mbrGenElement);
            rootNode.AppendChild(mbrLevelElement);
            rootNode.AppendChild(mbrGenNameElement);
            rootNode.AppendChild(mbrLevelNameElement);

            XmlAttribute uniqueAttr = doc.CreateAttribute("enc");
            uniqueAttr.Value = "1";
            memberElement.Attributes.Append((XmlAttribute)uniqueAttr.Clone());
            attrsElement2.Attributes.Append((XmlAttribute)uniqueAttr.Clone());
            mbrDescElement.Attributes.Append(uniqueAttr);

            System.Collections.Generic.List<string> mbrDescList = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> mbrAttrs = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> mbrNames = new System.Collections.Generic.List<string>();
            // pipes ends up with one separator fewer than there are members, which is one empty
            // field per member, so 3 members give '||'. The fields that have no member data are
            // filled with it, giving every list the same field count as mbrs.
            string pipes = string.Empty;
            for (int i = 0; i < mbrs.Count; i++)
            {
                mbrDescList.Add(mbrs[i].Caption);
                mbrAttrs.Add((mbrs[i].ChildrenCardinality > 0) ? "2" : "0");
                mbrNames.Add(mbrs[i].UniqueName);
                if (i > 0)
                {
                    pipes += PIPE;
                }
            }

            memberElement.InnerText = string.Join(PIPE, mbrNames.ToArray());

            attrsElement2.InnerText = string.Join(PIPE, mbrAttrs.ToArray());
            mbrDescElement.InnerText = string.Join(PIPE, mbrDescList.ToArray());
            // The caller's dimension name replaces the template's sample value.
            dimElement.InnerText = dim;
            mbrFormulaElement.InnerText = pipes;
            mbrExpenseElement.InnerText = pipes;
            mbrAliasElement.InnerText = pipes;
            mbrGenElement.InnerText = pipes;
            mbrLevelElement.InnerText = pipes;
            mbrGenNameElement.InnerText = pipes;
            mbrLevelNameElement.InnerText = pipes;
        }

        /// <summary>
        /// Returns descriptions and metadata errors as res_GetDescriptions. The template's sample
        /// content is returned only if building throws.
        /// </summary>
        internal string SerializeGetDescriptions(System.Collections.Generic.List<string> descs, System.Collections.Generic.List<string> errors)
        {
            string returnstr = GET_DESCRIPTIONS_RES;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(returnstr);
                BuildGetDescriptions(doc, descs, errors);
                returnstr = doc.OuterXml;
            }
            catch (Exception)
            {
            }

            return returnstr;
        }

        /// <summary>
        /// Both lists are pipe-joined in order and marked enc=0, unlike the member lists, which use
        /// enc=1. An empty list produces an empty element. For descs ['a','b'] and errors ['','']
        /// the output is 'a|b' and '|'.
        /// </summary>
        private static void BuildGetDescriptions(XmlDocument doc, System.Collections.Generic.List<string> descs, System.Collections.Generic.List<string> errors)
        {
            XmlNode rootNode = doc.SelectSingleNode("res_GetDescriptions");

            rootNode.RemoveAll();
            XmlElement errorsElement = doc.CreateElement("metadataErrors");
            XmlElement descrsElement = doc.CreateElement("descriptions");
            XmlAttribute uniqueAttr = doc.CreateAttribute("enc");
            uniqueAttr.Value = "0";
            errorsElement.Attributes.Append((XmlAttribute)uniqueAttr.Clone());
            descrsElement.Attributes.Append(uniqueAttr);

            errorsElement.InnerText = string.Join(PIPE, errors.ToArray());
            descrsElement.InnerText = string.Join(PIPE, descs.ToArray());
            rootNode.AppendChild(errorsElement);
            rootNode.AppendChild(descrsElement);
        }
        /// <summary>
        /// Translates a cell status code from the data source into the code written to the status
        /// string. Any code not listed, including null, passes through unchanged. The result
        /// carries no pipe, because the caller's format adds it.
        /// </summary>
        private static string EssbaseStatus2SvStatus(string status)
        { 
            switch(status)
            {
                case "0":
                case "4":
                case "8":
                    return "1";  
                case "9":
                    return "0";
                case "8192":
                case "8193":
                    return "8206";	
                default:
                    return status;
            }
        }

        /// <summary>
        /// Fills the slice with the rows and cols attributes from BuildPipes's final size, a single
        /// range from 0 to rows*cols-1, and the four strings. For 3 rows by 4 columns the range end
        /// is 11. The doc must already contain the slice with rows, cols, data/range and its vals,
        /// types, status and txts children; any missing node throws a NullReferenceException.
        /// </summary>
        internal static void BuildDataSection(DataSet dataSet, XmlDocument doc, bool fExecuteQuery, Query query, bool fOnCellPOV)
        {
            int rowCount, colCount;
            StringBuilder sbVals;
            StringBuilder sbTypes;
            StringBuilder sbStatus;
            StringBuilder sbTxts;
            BuildPipes(dataSet, out sbVals, out sbTypes, out sbStatus, out rowCount, out colCount, fOnCellPOV, query, out sbTxts);

            XmlNode rngNode = doc.SelectSingleNode(
                fExecuteQuery? PATH_SLICE_RES_EXECUTE_QUERY : PATH_SLICE_GRID);
            rngNode.Attributes["rows"].Value = rowCount.ToString();
            rngNode.Attributes["cols"].Value = colCount.ToString();

            XmlNode chldNode = rngNode.SelectSingleNode("data/range");
            chldNode.Attributes["start"].Value = "0";
            chldNode.Attributes["end"].Value = (((rowCount * colCount)) - 1).ToString();
            chldNode.SelectSingleNode("vals").InnerText = sbVals.ToString();
            chldNode.SelectSingleNode("types").InnerText = sbTypes.ToString();
            chldNode.SelectSingleNode("status").InnerText = sbStatus.ToString();
            chldNode.SelectSingleNode("txts").InnerText = sbTxts.ToString();
        }
          
        /// <summary>
        /// Replaces the dims list: column-axis dims come first with col=i, then row-axis dims with
        /// row=i, then one dim per slicer string whose name, pov and display all take that string.
        /// The id counter runs across all three groups, so 2 column axes, 1 row axis and 1 slicer
        /// give ids 0 and 1 (col), 2 (row) and 3 (pov).
        /// </summary>
        private static void BuildDimSection(DataSet dataSet, XmlDocument doc, bool fExecuteQuery, Query query)
        {
            int nDimCounter = 0;

            XmlNode rootNode = doc.SelectSingleNode(
                fExecuteQuery ? PATH_DIMS_RES_EXECUTE_QUERY : PATH_DIMS_GRID);

            // RemoveAll also drops the template's two placeholder dims.
            rootNode.RemoveAll();
            int i;
            for (i = 0; i < dataSet.Column.Count; i++)
            {
                Axis a = dataSet.Column[i];
                XmlElement dimElement = doc.CreateElement(ATTR_NAME_DIM);
                XmlAttribute idAttr = doc.CreateAttribute(ATTR_NAME_ID);
                idAttr.Value = (nDimCounter++).ToString();
                dimElement.Attributes.Append(idAttr);
                XmlAttribute nameAttr = doc.CreateAttribute(ATTR_NAME_NAME);
                nameAttr.Value = a.Dimension;
                dimElement.Attributes.Append(nameAttr);
                XmlAttribute colAttr = doc.CreateAttribute(ATTR_NAME_COL);
                colAttr.Value = i.ToString();
                dimElement.Attributes.Append(colAttr);
                rootNode.AppendChild(dimElement);
            }
            for (i = 0; i < dataSet.Row.Count; i++)
            {
                Axis a = dataSet.Row[i];
                XmlElement dimElement = doc.CreateElement(ATTR_NAME_DIM);
                XmlAttribute idAttr = doc.CreateAttribute(ATTR_NAME_ID);
                idAttr.Value = (nDimCounter++).ToString();
                dimElement.Attributes.Append(idAttr);
                XmlAttribute nameAttr = doc.CreateAttribute(ATTR_NAME_NAME);
                nameAttr.Value = a.Dimension;
                dimElement.Attributes.Append(nameAttr);
                XmlAttribute rowAttr = doc.CreateAttribute(ATTR_NAME_ROW);
                rowAttr.Value = i.ToString();
                dimElement.Attributes.Append(rowAttr);
                rootNode.AppendChild(dimElement);
            }

            // A null or empty Slicer adds no POV dims.
            if (null != dataSet.Slicer && dataSet.Slicer.Length > 0)
            {
                for (i = 0; i < dataSet.Slicer.Length; i++)
                {
                    XmlElement dimElement = doc.CreateElement(ATTR_NAME_DIM);
                    XmlAttribute idAttr = doc.CreateAttribute(ATTR_NAME_ID);
                    idAttr.Value = (nDimCounter++).ToString();
                    dimElement.Attributes.Append(idAttr);
                    XmlAttribute nameAttr = doc.CreateAttribute(ATTR_NAME_NAME);
                    nameAttr.Value = dataSet.Slicer[i];
                    dimElement.Attributes.Append(nameAttr);
                    XmlAttribute povAttr = doc.CreateAttribute(ATTR_NAME_POV);
                    povAttr.Value = dataSet.Slicer[i];
                    dimElement.Attributes.Append(povAttr);
                    XmlAttribute displayAttr = doc.CreateAttribute(ATTR_NAME_DISPLAY); ;
                    displayAttr.Value = dataSet.Slicer[i];
                    dimElement.Attributes.Append(displayAttr);
                    rootNode.AppendChild(dimElement);
                }
            }
        }

        /// <summary>
        /// Emits one dim per dimension returned by GetAllDimensions(true), each keeping its own
        /// zero-based id rather than a running counter. Only measures dimensions are typed
        /// Accounts; time, other and unrecognised types all map to None.
        /// </summary>
        private static void BuildEnumDims(XmlDocument doc, Query query)
        {
            XmlNode rootNode = doc.SelectSingleNode("res_EnumDims/dimList");

            rootNode.RemoveAll();
            foreach (GridItem dim in query.CurrentGrid.GetAllDimensions(true))
            {
                XmlElement dimElement = doc.CreateElement(ATTR_NAME_DIM);
                XmlAttribute idAttr = doc.CreateAttribute(ATTR_NAME_ID);
                idAttr.Value = dim.DimensionZeroBasedId.ToString();
                dimElement.Attributes.Append(idAttr);
                XmlAttribute nameAttr = doc.CreateAttribute(ATTR_NAME_NAME);
                nameAttr.Value = dim.DimensionCaption;
                dimElement.Attributes.Append(nameAttr);
                XmlAttribute typeAttr = doc.CreateAttribute("type");
                switch ((enumDimensionTypes)dim.DimensionType)
                {
                    case enumDimensionTypes.ENUM_DIM_TYPE_MEASURES:
                        typeAttr.Value = DIM_TYPE_ACCOUNTS;
                        break;
                    case enumDimensionTypes.ENUM_DIM_TYPE_TIME:
                        typeAttr.Value = DIM_TYPE_NONE;
                        break;
                    case enumDimensionTypes.ENUM_DIM_TYPE_OTHER:
                        typeAttr.Value = DIM_TYPE_NONE;
                        break;
                    default:
                        typeAttr.Value = DIM_TYPE_NONE;
                        break;
                }

                dimElement.Attributes.Append(typeAttr);
                rootNode.AppendChild(dimElement);
            }
        }

        /// <summary>
        /// Token constants for BuildPipes. The *_EMPTY tokens have no leading pipe because the
        /// caller adds a separator only when needed, while the header and data tokens include their
        /// own. Type codes: 7 empty, 0 header, 2 data. Status codes: 0 empty, 2 header, 1 as the
        /// data fallback.
        /// </summary>
        private const string VALUE_EMPTY = " ";
        private const string PIPE = "|";
        private const string FMT_PIPE_VALUE = "|{0}";
        private const string STATUS_EMPTY = "0";
        private const string STATUS_HEADER = "|2";
        private const string STATUS_DATA = "|1";
        private const string TYPE_EMPTY = "7";
        private const string TYPE_HEADER = "|0";
        private const string TYPE_DATA = "|2";

        public const string ATTR_NAME_DIM = "dim";
        public const string ATTR_NAME_ID = "id";
        public const string ATTR_NAME_NAME = "name";
        public const string ATTR_NAME_POV = "pov";
        public const string ATTR_NAME_DISPLAY = "display";
        public const string ATTR_NAME_ROW = "row";
        public const string ATTR_NAME_COL = "col";
        public const string ATTR_NAME_TITLEROW = "titlerow";
        public const string ATTR_NAME_TITLECOL = "titlecol";

        /// <summary>
        /// Compared with GridItem.DimensionType after a cast in BuildEnumDims.
        /// </summary>
        public enum enumDimensionTypes
        {
            ENUM_DIM_TYPE_TIME = 1,
            ENUM_DIM_TYPE_MEASURES = 2,
            ENUM_DIM_TYPE_OTHER = 3
        }

        /// <summary>
        /// XPaths for the dims list and the slice. The _RES_EXECUTE_QUERY forms match the wrapped
        /// template from DEFAULT_EXECUTE_QUERY; the others match the bare grid.
        /// </summary>
        public const string PATH_DIMS_RES_EXECUTE_QUERY =
                                "res_ExecuteQuery/grid/dims";
        public const string PATH_DIMS_GRID =
                                "grid/dims";
        private const string PATH_SLICE_RES_EXECUTE_QUERY =
                                "res_ExecuteQuery/grid/slices/slice";
        private const string PATH_SLICE_GRID =
                                "grid/slices/slice";

        private const string DIM_TYPE_TIME = "Time";
        private const string DIM_TYPE_ACCOUNTS = "Accounts";
        private const string DIM_TYPE_NONE = "None";

        /// <summary>
        /// Fallback for SerializeEnumDims; BuildEnumDims removes the placeholder dim.
        /// </summary>
        private const string ENUM_DIMS_RES = @"<res_EnumDims>
                                    <dimList>
                                    <dim id="""" name="""" alias="""" type=""""/>
                                    </dimList>
                                    </res_EnumDims>";

        /// <summary>
        /// These templates supply the root element that BuildEnumMembers looks up, and their
        /// children are cleared before real content is written.
        /// </summary>
        private const string ENUM_MEMBERS_RES = @"<res_EnumMembers>
                                    <overflow>0</overflow>
                                    <mbrs enc=""1""></mbrs>
                                    <atts enc=""1""></atts>
                                    <mbrDesc enc=""1""></mbrDesc>
                                    </res_EnumMembers>";

        private const string ENUM_CHILDREN_RES = @"<res_EnumChildren>
                                    <mbrs enc=""1""></mbrs>
                                    <atts enc=""1""></atts>
                                    <mbrDesc enc=""1""></mbrDesc>
                                    </res_EnumChildren>";

        /// <summary>
        /// These sample values reach the output only when BuildQueryMembers throws; otherwise
        /// RemoveAll discards them.
        /// </summary>
        private const string QUERY_MEMBERS_RES = @"<res_QueryMembers>
                                            <dim>Product</dim>
                                            <alsTbl>none</alsTbl>
                                            <allGenerations>1</allGenerations>
                                            <mbrs enc=""1""></mbrs>
                                            <atts enc=""1"">2</atts>
                                            <mbrDesc enc=""1""></mbrDesc>
                                            <mbrFormula enc=""1""></mbrFormula>
                                            <mbrExpense enc=""1"">0</mbrExpense>
                                            <mbrAlias enc=""1""></mbrAlias>
                                            <mbrGen enc=""1"">2</mbrGen>
                                            <mbrLevel enc=""1"">1</mbrLevel>
                                            <mbrGenName enc=""1"">Category</mbrGenName>
                                            <mbrLevelName enc=""1"">Family</mbrLevelName>
                                            <mbrAttrs name=""200"" attr=""0"">
                                                <UDA></UDA>
                                                <attribute></attribute>
                                                <attrType></attrType>
                                            </mbrAttrs>
                                        </res_QueryMembers>";

        /// <summary>
        /// Sample content, replaced by BuildGetDescriptions unless building throws.
        /// </summary>
        private const string GET_DESCRIPTIONS_RES = @"<res_GetDescriptions>
                                        <metadataErrors enc=""0"">|</metadataErrors>
                                        <descriptions enc=""0"">January|Periodic</descriptions>
                                        </res_GetDescriptions>";

        /// <summary>
        /// The {0} placeholders receive the no-data resource text. The four cells line up with
        /// types 7|0|0|2 and status 0|2|2|1: an empty corner, two header cells and one data cell in
        /// a 2 by 2 slice whose range ends at 3.
        /// </summary>
        private const string DEFAULT_GRID_RENDER_FMT = @"<grid> 
                <cube></cube>
                <gridType>0</gridType>
                <dims>
                <dim id=""0"" name=""#MISSING"" col=""0"" expand=""0""/>
                <dim id=""1"" name=""#MISSING"" row=""0"" expand=""0""/>
                </dims>
                <preferences><row_suppression missing=""0""/><zoomin ancestor=""bottom"" mode=""children""/><includeSelection val=""1""/><repeatMemberLabels val=""0""/><missingLabelText val=""#Missing""/><noAccessText  val=""#No Access""/><aliasTableName  val=""Default"" alsTbls=""""/><essIndent val=""2""/><numFormat val=""""/></preferences>
                <slices>
                <slice rows=""2"" cols=""2"">
                <data>
                <range start=""0"" end=""3"">
                <vals enc=""1"">|#{0}|#{0}|#{0}data</vals>
                <types enc=""1"">7|0|0|2</types>
                <status enc=""1"">0|2|2|1</status>
                <txts enc=""1"">|||</txts>
                </range>
                </data>
                <enumerations></enumerations>
                </slice>
                </slices>
                </grid>";

        /// <summary>
        /// Loads a slice descriptor into query. A req_ExecuteQuery root is read as a Smart View
        /// query: it is named from its name attribute, kept as OriginalQuery and given a fresh
        /// GUID. Its grid then comes from its rows, cols and povs and any dataSource child, with no
        /// separate connection node. Any other document goes to InitializeFromCube, which may fill
        /// conn. Malformed XML makes LoadXml throw to the caller.
        /// </summary>
        internal bool InitializeFromSlice(Slice slice, Query query, ref Connection conn)
        {
            bool ret = false;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(slice.descriptor);
            XmlNode node = doc.SelectSingleNode("req_ExecuteQuery");
            if (null != node)
            {
                // A req_ExecuteQuery without a name attribute throws here.
                query.Name = "SmartFilter (" + node.Attributes[ATTR_NAME_NAME].Value + ")";
                query.OriginalQuery = slice.descriptor;
                query.ID = Guid.NewGuid().ToString();
                InitializeGridFromSmartView(node, null, query);
                ret = true;
            }
            else
            {
                ret = InitializeFromCube(doc, query, ref conn);
            }
            return ret;
        }
        /// <summary>
        /// Assigns dimensions by position and ignores any row or col attributes. The first dim
        /// becomes the row, the second the column, and every later one a POV item, so dims A, B, C
        /// give rows [A], columns [B] and POV [C].
        /// </summary>
        internal static Grid GetGridFromDimSection(XmlNodeList dimNodes)
        {
            Grid grid = new Grid();
            for (int i = 0; i < dimNodes.Count; i++)
            {
                GridItem item = new GridItem();
                item.Dimension = dimNodes[i].Attributes[ATTR_NAME_NAME].Value;
                switch (i)
                {
                    case 0:
                        grid.Rows.Add(item);
                        break;
                    case 1:
                        grid.Columns.Add(item);
                        break;
                    default:
                        grid.POV.Add(item);
                        break;
                }
            }
            return grid;
        }
        /// <summary>
        /// Reads a root element with dims/dim and conn/kvpair children. Recognised keys copy their
        /// value into conn and unknown keys are ignored. A repeated key keeps its last value, and
        /// keys that are absent leave conn's existing values in place. Returns false without
        /// touching qry when there is no root element.
        /// </summary>
        internal bool InitializeFromCube(XmlNode doc, Query qry, ref Connection conn)
        {
            bool ret = false;
            XmlNode n = doc.SelectSingleNode("root");

            if (null != n)
            {
                Grid grid = GetGridFromDimSection(n.SelectNodes("dims/dim"));

                foreach (XmlNode node in n.SelectNodes("conn/kvpair"))
                {
                    string value = node.Attributes["value"].InnerText;
                    switch (node.Attributes["key"].InnerText)
                    {
                        case "aps_url":
                            conn.urlAPS = value;
                            break;
                        case "url":
                            conn.URL = value;
                            break;
                        case "server":
                            conn.Server = value;
                            break;
                        case "app":
                            conn.application = value;
                            break;
                        case "cube":
                            conn.Cube = value;
                            break;
                    }
                }

                // The check runs on conn after the merge, so values set before this call can
                // satisfy it. A failure throws rather than returning false.
                if (String.IsNullOrEmpty(conn.application) || String.IsNullOrEmpty(conn.Cube) || String.IsNullOrEmpty(conn.Server))
                {
                    throw new ApplicationException(Properties.Resources.STR_ERR_BAD_PROVIDER);
                }
                grid.Table = GetTableName(conn.application, conn.Cube);
                qry.ID = Guid.NewGuid().ToString();
                qry.Connection = conn;
                qry.SetEssbaseGrid(grid);
                qry.SetDefaultName();

                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Bracket-quotes both parts, so App1 and Cube1 give [App1].[Cube1].
        /// </summary>
        internal static string GetTableName(string application, string cube)
        {
            return string.Format("[{0}].[{1}]", application, cube);
        }

        /// <summary>
        /// Reads a saved view whose XML contains link/query/req_ExecuteQuery. link/connection
        /// serves as the data source when the query has no dataSource child. Returns false for a
        /// null view or when the query node is absent; invalid XML throws from LoadXml.
        /// </summary>
        internal bool InitializeFromView(SVView view, Query query)
        {
            bool ret = false;
            if(null != view)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(view.XML);
                XmlNode queryNode = doc.SelectSingleNode("link/query/req_ExecuteQuery");
                if (null != queryNode)
                {
                    query.Name = "SmartFilter (" + queryNode.Attributes[ATTR_NAME_NAME].Value + ")";
                    query.OriginalQuery = view.XML;
                    query.ID = Guid.NewGuid().ToString();
                    InitializeGridFromSmartView(queryNode, doc.SelectSingleNode("link/connection"),query);
                    ret = true;
                }

            }
            return ret;
        }

        /// <summary>
        /// Builds a Grid from the rows/row, cols/col and povs/pov children, each read from its dim
        /// attribute. It then copies app, cube, srv and url from the data source node into
        /// qry.Connection. Any exception, such as one from a missing attribute, is traced and
        /// swallowed, and the partly filled grid is still installed below.
        /// </summary>
        private void InitializeGridFromSmartView(XmlNode doc, XmlNode connectionDoc, Query qry)
        {
            Grid grid = new Grid();
            try
            { 
                XmlNodeList rowNodes = doc.SelectNodes("rows/row");
                XmlNodeList colNodes = doc.SelectNodes("cols/col");
                XmlNodeList povNodes = doc.SelectNodes("povs/pov");

                foreach (XmlNode child in rowNodes)
                {
                    GridItem item = new GridItem();
                    item.Dimension = child.Attributes[ATTR_NAME_DIM].Value;
                    grid.Rows.Add(item);
                }

                foreach (XmlNode child in colNodes)
                {
                    GridItem item = new GridItem();
                    item.Dimension = child.Attributes[ATTR_NAME_DIM].Value;
                    grid.Columns.Add(item);
                }

                foreach (XmlNode child in povNodes)
                {
                    GridItem item = new GridItem();
                    item.Dimension = child.Attributes[ATTR_NAME_DIM].Value;
                    grid.POV.Add(item);
                }

                XmlNode dataSourceNode = doc.SelectSingleNode("dataSource");

                // A dataSource inside the query wins over the separate connection node. With
                // neither, the connection and the table name are left untouched.
                if (null == dataSourceNode)
                {
                    dataSourceNode = connectionDoc;
                }
                if (null != dataSourceNode)
                {

                    qry.Connection.application = dataSourceNode.Attributes["app"].InnerText;
                    qry.Connection.Cube = dataSourceNode.Attributes["cube"].InnerText;
                    qry.Connection.Server = dataSourceNode.Attributes["srv"].InnerText;
                    qry.Connection.URL = dataSourceNode.Attributes["url"].InnerText;
                    grid.Table = GetTableName(qry.Connection.application, qry.Connection.Cube);

                }
             }
            catch (Exception e)
            {
                Extension.TraceErrorInSmartView("InitializeGridFromSmartView failed: " + e.Message);
            }
            // Runs even after a failure, so qry always receives a grid, which may be empty or lack
            // its table name.
            qry.SetEssbaseGrid(grid);
        }
    }
}
