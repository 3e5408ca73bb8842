/*
 * Holds the layout parts shared by chart and tabular views, namely prompts, page and section
 * column IDs, subject area, display name and refresh time. It turns them into a flat run of XML
 * elements and reads them back. GeneratePersistString writes these elements, and subclasses append
 * their own after calling it. Deserialize reads the same elements as direct children of a node,
 * and subclasses call it before reading theirs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;

namespace PELMELIO.Common
{
    public class BIViewStructure
    {
        #region Member variables
        private String mSubjectArea;
        private ArrayList _sections = new ArrayList();
        private ArrayList _pages = new ArrayList();
        /// <summary>
        /// Prompts are serialized by SVPrompt itself and rebuilt from each Prompt element by the
        /// SVPrompt constructor.
        /// </summary>
        private List<SVPrompt> _prompts = new List<SVPrompt>();
        private string mDisplayVwName = "";
        private string mRefreshTime = "";
        #endregion


        public BIViewStructure() { }

        public ArrayList Sections
        {
            get { return _sections; }
            set { _sections = value; }
        }
        public ArrayList Pages
        {
            get { return _pages; }
            set
            {
                _pages = value;
            }
        }
        public System.Collections.Generic.List<SVPrompt> Prompts
        {
            get { return _prompts; }
            set { _prompts = value; }
        }

        public string ViewDisplayName
        {
            get { return mDisplayVwName; }
            set { mDisplayVwName = value; }
        }

        /// <summary>
        /// Has no setter and changes only when Deserialize reads a RefreshTime element;
        /// GeneratePersistString writes the current time, not this value.
        /// </summary>
        public string RefreshTime
        {
            get { return mRefreshTime; }
        }

        public void AddColumnToSectionEdge(string columnId)
        {
            if (_sections == null)
            {
                _sections = new ArrayList();
            }
            _sections.Add(columnId);
        }

        public string SubjectArea
        {
            get { return mSubjectArea; }
            set { mSubjectArea = value; }
        }

        public void AddColumnToPageEdge(string columnId)
        {
            if (_pages == null)
            {
                _pages = new ArrayList();
            }
            _pages.Add(columnId);
        }

        /// <summary>
        /// Reads Prompts, Pages, Sections, SubjectArea, DisplayName and RefreshTime. A missing
        /// element leaves its field as it was, and parsed items are appended to the current lists.
        /// </summary>
        public virtual void Deserialize(XmlNode viewStructureNode)
        {

            string nodeName = "Prompts";
            XmlNode promptsNode = viewStructureNode.SelectSingleNode(nodeName);
            DeserializePrompts(promptsNode);

            nodeName = "Pages";
            XmlNode pageNode = viewStructureNode.SelectSingleNode(nodeName);
            DeserializePages(pageNode);

            nodeName = "Sections";
            XmlNode sectionNode = viewStructureNode.SelectSingleNode(nodeName);
            DeserializeSections(sectionNode);

            nodeName = "SubjectArea";
            XmlNode subjectAreaNode = viewStructureNode.SelectSingleNode(nodeName);
            if (subjectAreaNode != null)
            {
                mSubjectArea = subjectAreaNode.InnerText;
            }

            nodeName = "DisplayName";
            XmlNode dispNameNode = viewStructureNode.SelectSingleNode(nodeName);
            if (dispNameNode != null)
            {
                mDisplayVwName = dispNameNode.InnerText.Trim();
            }

            nodeName = "RefreshTime";
            XmlNode refreshNode = viewStructureNode.SelectSingleNode(nodeName);
            // RefreshTime is read only when a DisplayName element is also present.
            if (dispNameNode != null && refreshNode!=null)
            {
              mRefreshTime = refreshNode.InnerText.Trim();
            }
        }

        /// <summary>
        /// Takes the list by reference so that a null field is replaced by the new list, not just a
        /// local copy of it.
        /// </summary>
        internal void AddToArrayList(ref ArrayList list, Object obj)
        {
            if (list == null)
            {
                list = new ArrayList();
            }
            list.Add(obj);
        }

        internal void DeserializePrompts(XmlNode PromptsNode)
        {
            if (PromptsNode != null)
            {
                XmlNodeList promptsNode = PromptsNode.SelectNodes("Prompt");
                if (promptsNode != null)
                {
                    foreach (XmlNode prompt in promptsNode)
                    {
                        SVPrompt svp = new SVPrompt(prompt);
                        _prompts.Add(svp);
                    }
                }
            }
        }

        internal void DeserializePages(XmlNode PagesNode)
        {
            if (PagesNode != null)
            {
                XmlNodeList pagesNode = PagesNode.SelectNodes("PageID");
                if (pagesNode != null)
                {
                    foreach (XmlNode page in pagesNode)
                    {
                        // Page and section text is stored untrimmed, matching the single-line way
                        // they are written.
                        AddToArrayList(ref _pages, page.InnerText);
                    }
                }
            }
        }

        internal void DeserializeSections(XmlNode SectionsNode)
        {
            if (SectionsNode != null)
            {
                XmlNodeList sctnsNode = SectionsNode.SelectNodes("SectionID");
                if (sctnsNode != null)
                {
                    foreach (XmlNode sctns in sctnsNode)
                    {
                        AddToArrayList(ref _sections, sctns.InnerText);
                    }
                }
            }
        }

        /// <summary>
        /// The output is a run of sibling elements with no root, so it must be wrapped in an
        /// enclosing element before it can be parsed as XML. Null lists are skipped, while empty
        /// lists write an empty wrapper element.
        /// </summary>
        public virtual string GeneratePersistString()
        {
            StringBuilder sb = new StringBuilder();
            if (Prompts != null)
            {
                sb.AppendLine("<Prompts>");
                foreach (SVPrompt p in Prompts)
                {
                    sb.AppendLine(p.Serialize());
                }
                sb.AppendLine("</Prompts>");
            }

            if (Pages != null)
            {
                sb.AppendLine("<Pages>");
                foreach (string strPages in Pages)
                {
                    sb.Append("<PageID>");
                    // Escape replaces XML special characters such as < and & with entities, so IDs
                    // containing them still parse.
                    sb.Append(SecurityElement.Escape(strPages));
                    sb.AppendLine("</PageID>");
                }
                sb.AppendLine("</Pages>");
            }

            if (Sections != null)
            {
                sb.AppendLine("<Sections>");
                foreach (string strsection in Sections)
                {
                    sb.Append("<SectionID>");
                    sb.Append(SecurityElement.Escape(strsection));
                    sb.AppendLine("</SectionID>");
                }
                sb.AppendLine("</Sections>");
            }

            // mSubjectArea starts null, which differs from the empty string, so the element is
            // written unless SubjectArea was set to an empty string.
            if (mSubjectArea != "")
            {
                sb.Append("<SubjectArea>");
                sb.Append(SecurityElement.Escape(mSubjectArea));
                sb.Append("</SubjectArea>");
            }
            
            if(mDisplayVwName != "")
            {
                sb.Append("<DisplayName>");
                // Text values are escaped before they are written.
                sb.Append(SecurityElement.Escape(mDisplayVwName));
                sb.Append("</DisplayName>");
            }

            // Always stamped with the current local time, using the current culture's month names
            // and AM/PM designators, whatever RefreshTime holds.
            sb.Append("<RefreshTime>");
            sb.Append(DateTime.Now.ToString("MMMM dd, yyyy h:mm:ss tt"));
            sb.Append("</RefreshTime>");

            return sb.ToString();
        }
    }
}
