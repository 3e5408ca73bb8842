/*
 * Holds a chart view's layout, meaning its chart type and its category, series and measure
 * columns, on top of the shared pages, sections and prompts of BIViewStructure.
 * UpdateChartViewStructure fills it from a ChartViewDescriptor's chart selections.
 * GeneratePersistString writes it as XML text after the base elements. Deserialize reads the same
 * elements back: it runs the base reader first and then one reader per list. Categories and series
 * are kept as column ID strings, while measures are MeasureObject items persisted as
 * pipe-separated text.
 */
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.chart;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace PELMELIO.Common
{
    class BIChartViewStructure : BIViewStructure
    {
        /// <summary>
        /// Plain text taken from the ChartType element or set by callers; it is written and read
        /// back unchanged, with no check against any list of chart kinds.
        /// </summary>
        private string _chartType;
        /// <summary>
        /// Categories and Series hold column ID strings and Measures holds MeasureObject items;
        /// GeneratePersistString casts each item to those types, so an item of another type makes
        /// it throw InvalidCastException.
        /// </summary>
        private ArrayList _categories = new ArrayList();
        private ArrayList _series = new ArrayList();
        private ArrayList _measures = new ArrayList();

        public BIChartViewStructure()
        {

        }

        public BIChartViewStructure(ViewType viewType, ViewType viewSubType)
        {

        }

        public ArrayList Categories
        {

            get { return _categories; }
            set { _categories = value; }

        }
        public ArrayList Series
        {
            get { return _series; }
            set { _series = value; }
        }
        public ArrayList Measures
        {
            get { return _measures; }
            set { _measures = value; }
        }

        public string ChartType
        {
            get { return _chartType; }
            set { _chartType = value; }
        }

        /// <summary>
        /// One measure column with its optional measure and riser types, stored as enum name text
        /// or an empty string; ColumnName is filled only by UpdateChartMeasure and is not
        /// persisted, so it is null after Deserialize.
        /// </summary>
        internal class MeasureObject
        {
            private string columnID;
            private string columnName;
            private string riserType;
            private string measureType;

            public string ColumnID
            {
                get { return columnID; }
                set { columnID = value; }
            }

            public string ColumnName
            {
                get { return columnName; }
                set { columnName = value; }
            }

            public string RiserType
            {
                get { return riserType; }
                set { riserType = value; }
            }

            public string MeasureType
            {
                get { return measureType; }
                set { measureType = value; }
            }
        }

        /// <summary>
        /// Appends the chart elements after the base elements, in the order ChartType, Measures,
        /// Series, Categories; a null list writes no element at all, while an empty list writes an
        /// empty wrapper element.
        /// </summary>
        public override string GeneratePersistString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(base.GeneratePersistString());

            sb.Append("<ChartType>");
            sb.Append(_chartType);
            sb.AppendLine("</ChartType>");

            //Generate measures string
            if (Measures != null)
            {
                sb.AppendLine("<Measures>");
                foreach (MeasureObject mobj in Measures)
                {
                    // Each measure becomes one ColumnID|MeasureType|RiserType entry with null
                    // types written as empty fields, so ID c1 with only riser type r gives c1||r.
                    sb.Append("<MeasureID>");
                    sb.Append(mobj.ColumnID);
                    sb.Append("|");
                    sb.Append(mobj.MeasureType == null ? string.Empty : mobj.MeasureType);
                    sb.Append("|");
                    sb.Append(mobj.RiserType == null ? string.Empty : mobj.RiserType);
                    sb.AppendLine("</MeasureID>");
                }
                sb.AppendLine("</Measures>");
            }

            //Generate series string

            if (Series != null)
            {
                sb.AppendLine("<Series>");
                foreach (String strSeries in Series)
                {
                    sb.Append("<SeriesID>");
                    sb.Append(strSeries);
                    sb.AppendLine("</SeriesID>");
                }
                sb.AppendLine("</Series>");
            }

            //Generate categories string
            if (Categories != null)
            {
                sb.AppendLine("<Categories>");
                foreach (String strCat in Categories)
                {
                    sb.Append("<CategoryID>");
                    sb.Append(strCat);
                    sb.AppendLine("</CategoryID>");

                }
                sb.AppendLine("</Categories>");
            }

            return sb.ToString();
        }

        /// <summary>
        /// The list is recreated when Measures was set to null, so adding never fails on a null
        /// list; the category and series adders below follow the same rule.
        /// </summary>
        public void AddColumnToMeasureEdge(BIChartViewStructure.MeasureObject measureObj)
        {
            if (_measures == null)
            {
                _measures = new ArrayList();
            }
            _measures.Add(measureObj);
        }

        public void AddColumnToCategoriesEdge(string columnId)
        {
            if (_categories == null)
            {
                _categories = new ArrayList();
            }
            _categories.Add(columnId);

        }

        public void AddColumnToSeriesEdge(string columnId)
        {
            if (_series == null)
            {
                _series = new ArrayList();
            }
            _series.Add(columnId);

        }

        /// <summary>
        /// Calls the base reader first, then reads ChartType, Categories, Series and Measures as
        /// direct children of the node. Parsed items are appended to what the lists already hold,
        /// so deserializing into a filled object keeps its old entries.
        /// </summary>
        public override void Deserialize(XmlNode viewStructureNode)
        {
            base.Deserialize(viewStructureNode);

            string nodeName = "ChartType";
            XmlNode chartTypeNode = viewStructureNode.SelectSingleNode(nodeName);
            // ChartType is read without a null check, so the node is expected to contain a
            // ChartType element, while the list elements below may be absent.
            this.ChartType = chartTypeNode.InnerText;

            nodeName = "Categories";
            XmlNode categoriesNode = viewStructureNode.SelectSingleNode(nodeName);
            DeserializeCategories(categoriesNode);

            nodeName = "Series";
            XmlNode seriesNode = viewStructureNode.SelectSingleNode(nodeName);
            DeserializeSeries(seriesNode);

            nodeName = "Measures";
            XmlNode measuresNode = viewStructureNode.SelectSingleNode(nodeName);
            DeserializeMeasures(measuresNode);
        }

        internal void DeserializeCategories(XmlNode CatNode)
        {
            if (CatNode != null)
            {
                // Values are taken as they are, without trimming, matching the single-line way
                // GeneratePersistString writes them.
                XmlNodeList categoryNodes = CatNode.SelectNodes("CategoryID");
                if (categoryNodes != null)
                {
                    foreach (XmlNode category in categoryNodes)
                    {
                        this.AddColumnToCategoriesEdge(category.InnerText);
                    }
                }
            }
        }

        internal void DeserializeSeries(XmlNode SrsNode)
        {
            if (SrsNode != null)
            {
                XmlNodeList seriesNodes = SrsNode.SelectNodes("SeriesID");
                if (seriesNodes != null)
                {
                    foreach (XmlNode series in seriesNodes)
                    {
                        this.AddColumnToSeriesEdge(series.InnerText);
                    }
                }
            }
        }

        internal void DeserializeMeasures(XmlNode MsrsNode)
        {
            if (MsrsNode != null)
            {
                XmlNodeList measureNodes = MsrsNode.SelectNodes("MeasureID");
                if (measureNodes != null)
                {
                    foreach (XmlNode measureNode in measureNodes)
                    {

                        BIChartViewStructure.MeasureObject mObj = new BIChartViewStructure.MeasureObject();

                        // Split on '|' expects the "ColumnID|MeasureType|RiserType" form written
                        // by GeneratePersistString; a missing MeasureType or RiserType field is
                        // read as an empty string.
                        string[] meausreData = measureNode.InnerText.Split('|');

                        //MeasureID format for backward compatibility
                        mObj.ColumnID = meausreData[0];
                        // An entry with fewer fields leaves the rest empty: c1|m splits into two
                        // parts, giving MeasureType m and an empty RiserType, and a bare c1 gives
                        // both empty.
                        mObj.MeasureType = meausreData.Length > 1 ? meausreData[1] : string.Empty;
                        mObj.RiserType = meausreData.Length > 2 ? meausreData[2] : string.Empty;

                        AddColumnToMeasureEdge(mObj);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds Measures from the chart selections. Each entry's nullable MeasureType and
        /// RiserType become their enum name text, or an empty string when unset, and
        /// GeneratePersistString then writes an empty field. A null list leaves Measures untouched,
        /// and an empty list replaces it with an empty one.
        /// </summary>
        public void UpdateChartMeasure(List<ChartSelections__MeasureColumn> listOfMeasures)
        {
            if(listOfMeasures != null)
            {                
                ArrayList arlMeasures = new ArrayList();
                foreach(ChartSelections__MeasureColumn measure in listOfMeasures)
                {
                    MeasureObject measureObj = new MeasureObject();
                    
                    measureObj.ColumnID = measure.ColumnId;

                    if(measure.MeasureType.HasValue)
                    {
                        measureObj.MeasureType = measure.MeasureType.Value.ToString();
                    }
                    else
                    {
                        //Here we will set value to empty for backward compatibility, if user doesnt select any measure format
                        measureObj.MeasureType = string.Empty;
                    }

                    if(measure.RiserType.HasValue)
                    {
                        measureObj.RiserType = measure.RiserType.Value.ToString();
                    }
                    else
                    {
                        measureObj.RiserType = string.Empty;
                    }

                    measureObj.ColumnName = measure.ColumnName;
                    arlMeasures.Add(measureObj);
                }
                // The new list replaces the old one instead of being merged into it.
                Measures = arlMeasures;
            }
        }

        /// <summary>
        /// Copies the display name, measures, categories, series, sections and pages from a chart
        /// descriptor, which must be a ChartViewDescriptor or the cast throws. Each list is
        /// replaced whole, and only when its source list is non-null, so a null source keeps the
        /// previous values.
        /// </summary>
        public void UpdateChartViewStructure(ViewDescriptor viewDescr)
        {
            ChartViewDescriptor cDescr = (ChartViewDescriptor)viewDescr;

            ViewDisplayName = viewDescr.GetDisplayName();

            // A view caption's DisplayName takes precedence over the descriptor's own display
            // name.
            if (viewDescr.GetViewCaption() != null)
                ViewDisplayName = viewDescr.GetViewCaption().DisplayName;
            else
                ViewDisplayName = viewDescr.GetDisplayName();

            ChartSelections chartViewDefn = cDescr.GetChartViewDefn().ChartSelections;
            //Update Measures Selections
            UpdateChartMeasure(chartViewDefn.MeasureColumns);

            ArrayList arlViewElement = null;
            // Only the ColumnId of each category is kept; no other category settings are stored.
            List<ChartSelections__Category> listCategories = chartViewDefn.Categories;
            if (listCategories != null)
            {
                arlViewElement = new ArrayList();
                foreach (ChartSelections__Category Category in listCategories)
                {
                    arlViewElement.Add(Category.ColumnId);
                }
                Categories = arlViewElement;
            }

            List<ChartSelections__SeriesGenerator> listSeries = chartViewDefn.SeriesGenerators;
            if (listSeries != null)
            {
                arlViewElement = new ArrayList();
                foreach (ChartSelections__SeriesGenerator Series in listSeries)
                {
                    arlViewElement.Add(Series.ColumnId);
                }
                this.Series = arlViewElement;
            }

            ChartSelections__Section csection = chartViewDefn.Section;
            if (csection != null && csection.Categories != null)
            {
                // A present Section with a null Categories list keeps the previous Sections.
                List<ChartSelections__Category> listSections = chartViewDefn.Section.Categories;
                arlViewElement = new ArrayList();
                foreach (ChartSelections__Category Section in listSections)
                {
                    arlViewElement.Add(Section.ColumnId);
                }
                Sections = arlViewElement;
            }

            // Page columns are already plain strings, so they are copied directly instead of
            // through a ColumnId property.
            List<String> listPageColumns = chartViewDefn.PageColumns;
            if (listPageColumns != null)
            {
                arlViewElement = new ArrayList();
                foreach (String page in listPageColumns)
                {
                    arlViewElement.Add(page);
                }
                Pages = arlViewElement;
            }

        }
    }
}
