/*
 * Holds one pivot layout. It keeps five lists of column IDs, one for each pivot area (page,
 * section, row, column and measure), an XML definition string and an untyped hashtable. Every
 * member is a plain get/set property with no checks. Callers can fill the lists in place or
 * replace them outright.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PELMELIO.Utils
{
    public class ExcelPivotInfo
    {

        private List<String> pageColumnIDList;
        private List<String> sectionColumnIDList;
        private List<String> rowColumnIDList;
        private List<String> columnColumnIDList;
        private List<String> measureColumnIDList;
        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns it.
        /// </summary>
        private String defnXML;
        /// <summary>
        /// This is a non-generic Hashtable, so keys and values are object and readers must cast
        /// what they fetch.
        /// </summary>
        private Hashtable orderOfColsInCriteria;

        public System.Collections.Generic.List<string> PageColumnIDList
        {
            get { return pageColumnIDList; }
            set { pageColumnIDList = value; }
        }

        public System.Collections.Generic.List<string> SectionColumnIDList
        {
            get { return sectionColumnIDList; }
            set { sectionColumnIDList = value; }
        }

        public System.Collections.Generic.List<string> RowColumnIDList
        {
            get { return rowColumnIDList; }
            set { rowColumnIDList = value; }
        }

        public System.Collections.Generic.List<string> ColumnColumnIDList
        {
            get { return columnColumnIDList; }
            set { columnColumnIDList = value; }
        }

        public System.Collections.Generic.List<string> MeasureColumnIDList
        {
            get { return measureColumnIDList; }
            set { measureColumnIDList = value; }
        }

        public string DefnXML
        {
            get { return defnXML; }
            set { defnXML = value; }
        }

        public Hashtable OrderOfColsInCriteria
        {
            get { return orderOfColsInCriteria; }
            set { orderOfColsInCriteria = value; }
        }




        /// <summary>
        /// Every list and the hashtable start empty, so callers can add to them without null
        /// checks. Only DefnXML begins null. The setters accept null, which would undo this for
        /// that member.
        /// </summary>
        public ExcelPivotInfo()
        {
            pageColumnIDList = new List<string>();
            sectionColumnIDList = new List<string>();
            columnColumnIDList =  new List<string>();
            rowColumnIDList = new List<string>();
            measureColumnIDList = new List<string>();
            orderOfColsInCriteria = new Hashtable();
        }

    }
}
