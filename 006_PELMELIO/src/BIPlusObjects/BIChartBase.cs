/*
 * Stores chart state on SmartView chart and image objects, and merges chart settings into grid
 * data XML. The Persist overloads set the section and chart positions on the shared
 * PELMELIOQueryConnection. They then call its Serialize and put the result in the object's
 * CustomData, so each object keeps a snapshot of the connection at that moment.
 * AddChartInfoToDataXml works on XML strings alone.
 */
using System;
using System.Collections;
using System.Linq;
using Oracle.SmartView.Interop.SVRC;
using System.Xml;
using PELMELIO.Common;

namespace PELMELIO.BIPlusObjects
{
    class BIChartBase : BIViewBase
    {
        public BIChartBase()
            : base()
        { }
        public BIChartBase(PELMELIOServiceManager pelmelioServiceManager)
            : base(pelmelioServiceManager)
        { }
        public BIChartBase(PELMELIOServiceManager pelmelioServiceManager, QueryConnection qc)
            : base(pelmelioServiceManager, qc)
        { }
        /// <summary>
        /// This constructor and the one taking xml and viewname fix the view type to Chart; the
        /// others pass their own type or none.
        /// </summary>
        public BIChartBase(PELMELIOServiceManager pelmelioServiceManager, String reportpath, String viewname, RenderFormat format)
            : base(pelmelioServiceManager, reportpath, viewname, PELMELIO.Common.ViewType.Chart, format)
        { }
        public BIChartBase(PELMELIOServiceManager pelmelioServiceManager, String xml, String viewname, ViewType type)
            : base(pelmelioServiceManager, xml, viewname, type)
        { }
        public BIChartBase(PELMELIOServiceManager pelmelioServiceManager, String xml, String viewname)
            : base(pelmelioServiceManager, xml, viewname, PELMELIO.Common.ViewType.Chart)
        { }
        public BIChartBase(PELMELIOServiceManager pelmelioServiceManager, BIAdHocViewDefn adhocDefn)
            : base(pelmelioServiceManager, adhocDefn)
        { }

        /// <summary>
        /// Each inner list holds the hashtable keys of one section's charts; a list with more than
        /// one key is treated as pie siblings.
        /// </summary>
        public void Persist(Hashtable charts, ArrayList sectionsList)
        {
            int i = 0;
            // All sections go into SectionDataList before any chart is serialized, so every
            // snapshot carries the full section list.
            foreach (ArrayList cigs in sectionsList)
            {
                PersistSectionData psd = new PersistSectionData();
                psd.SectionIndex = i;
                psd.SiblingSections = cigs;
                PELMELIOQueryConnection.SectionDataList.Add(psd);
                i++;
            }
            i = 0;
            // chartIndex runs across all pie sections, is never reset and is not advanced by
            // single charts; for sections [a], [b, c], [d, e], charts b to e get pie indexes 0 to
            // 3 and section indexes 1, 1, 2, 2.
            int chartIndex = 0;
            foreach (ArrayList cigs in sectionsList)
            {
                if (cigs.Count > 1)
                {   //pie chart
                    PELMELIOQueryConnection.PieData.PieSiblings = cigs;
                    PELMELIOQueryConnection.CurrentSectionIndex = i;
                    foreach (String s in cigs)
                    {
                        // A key missing from the hashtable yields null, so the cast below gives
                        // null and CustomData stays unset.
                        ISVChart cig = (ISVChart)charts[s];
                        PELMELIOQueryConnection.PieData.PieChartIndex = chartIndex;
                        // Serializing inside the loop gives each sibling its own PieChartIndex in
                        // its snapshot.
                        string obj = PELMELIOQueryConnection.Serialize();
                        ISVObject cast = cig as ISVObject;
                        if (cast != null)
                        {
                            cast.CustomData = obj;
                        }
                        chartIndex++;
                    }
                    PELMELIOQueryConnection.CurrentSectionIndex = i;
                }
                else 
                {
                    // Single-chart sections set only CurrentSectionIndex; CurrentChartIndex keeps
                    // its last value.
                    ISVChart cig = (ISVChart)charts[cigs[0]];
                    PELMELIOQueryConnection.CurrentSectionIndex = i;
                    string obj = PELMELIOQueryConnection.Serialize();
                    ISVObject cast = cig as ISVObject;
                    if (cast != null)
                    {
                        cast.CustomData = obj;
                    }
                }
                i++;
            }
        }
        /// <summary>
        /// Here the caller supplies both indexes, and CurrentChartIndex is set as well.
        /// </summary>
        public void Persist(ISVImage chart, int sectionIndex, int chartIndex)
        {
            PELMELIOQueryConnection.CurrentSectionIndex = sectionIndex;
            PELMELIOQueryConnection.CurrentChartIndex = chartIndex;
            string obj = PELMELIOQueryConnection.Serialize();
            ISVObject cast = chart as ISVObject;
            if (cast != null)
            {
                cast.CustomData = obj;
            }
        }
        public void Persist(ISVChart chart, int sectionIndex, int chartIndex)
        {
            PELMELIOQueryConnection.CurrentSectionIndex = sectionIndex;
            PELMELIOQueryConnection.CurrentChartIndex = chartIndex;
            string obj = PELMELIOQueryConnection.Serialize();
            ISVObject cast = chart as ISVObject;
            if (cast != null)
            {
                cast.CustomData = obj;
            }
        }

        /// <summary>
        /// Reads only the first child of the chart info root. Its chartType attribute, if present,
        /// and its inner XML form a new chart element. That element is appended to the first slice
        /// element of the grid data, and the whole data document is returned as text.
        /// </summary>
        protected string AddChartInfoToDataXml(string gridDataXML, string chartInfoXML)
        {
            XmlDocument dataXmlDoc = new XmlDocument();
            dataXmlDoc.LoadXml(gridDataXML);

            XmlDocument chartInfoXmlDoc = new XmlDocument();
            chartInfoXmlDoc.LoadXml(chartInfoXML);
            XmlAttribute chartTypeAtt = chartInfoXmlDoc.DocumentElement.FirstChild.Attributes["chartType"];

            XmlNode sliceNode = dataXmlDoc.GetElementsByTagName("slice")[0];

            XmlNode chartNode = dataXmlDoc.CreateElement("chart");

            if (chartTypeAtt != null)
            {
                XmlAttribute att = dataXmlDoc.CreateAttribute("chartType");
                att.InnerXml = chartTypeAtt.InnerXml;
                chartNode.Attributes.Append(att);
            }

            chartNode.InnerXml = chartInfoXmlDoc.DocumentElement.FirstChild.InnerXml;
            sliceNode.AppendChild(chartNode);
            return dataXmlDoc.OuterXml;
        }

    }
}
