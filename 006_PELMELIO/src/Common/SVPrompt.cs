/*
 * Holds the settings of one column-filter prompt and turns them into an XML fragment and back. The
 * metadata constructor reads a prompt definition and its list data model in a fixed order: choices
 * first, then the definition, constraint, operator, required flag, all-choices flag, formulas and
 * finally the column data type, since later steps read fields that earlier ones set. Serialize
 * writes the flags, subject area, formulas, operator, value pairs and formula use, and the XmlNode
 * constructor reads that same layout back. The static helper converts a list data model into value
 * pairs and can keep only one display value.
 */
using System; 
using System.Collections.Generic; 
using System.Text;
using System.Reflection;
using System.Web.Script.Serialization;

using Microsoft.Win32; 
using System.Security; 
using System.Windows.Forms; 
using System.Xml; 

using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata;  
using oracle.bi.ui.cs.svs.metadata.rpd; 
using oracle.bi.ui.cs.svs.metadata.prompt; 
using oracle.bi.ui.cs.svs;  
using oracle.bi.ui.cs.svs.datamodel; 
using oracle.bi.ui.cs.svs.model; 
using oracle.bi.ui.cs.svs.model.expression; 



namespace PELMELIO.Common

{
    /// <summary>
    /// SVPrompt
    /// </summary>
    public class SVPrompt
    {
        /// <summary>
        /// FORMULAUSE_CODE
        /// </summary>
        public static readonly string FORMULAUSE_CODE = ColumnFormula__FormulaUse.CODE.ToString();
        public static readonly string FORMULAUSE_DISPLAY = ColumnFormula__FormulaUse.DISPLAY.ToString();

        /// <summary>
        /// The value pair object
        /// </summary>
        public class PromptValuePair
        {
            /// <summary>
            /// The code value is kept as an object, so it may be any key type, and is paired with
            /// the text shown to the user.
            /// </summary>
            private object codevalue;
            private string displayvalue;

            /// <summary>
            /// Constructor by code value and display value
            /// </summary>
            /// <param name="code"></param>
            /// <param name="display"></param>
            public PromptValuePair(object code, string display)
            {
                this.codevalue = code;
                this.displayvalue = display;
            }
            /// <summary>
            /// Constructor by prompt ListItem entity
            /// </summary>
            /// <param name="list"></param>
            public PromptValuePair(ListItem list)
            {
                // Both values are stored as strings here. The other constructor keeps the code
                // object as given.
                this.codevalue = list.KeyValue.ToString();
                this.displayvalue = list.DisplayValue.ToString();
            }
            public object CodeValue
            {
                get
                {
                    return this.codevalue;
                }
            }
            public string DisplayValue
            {
                get
                {
                    return this.displayvalue;
                }
            }

            /// <summary>
            /// Returns the display text, so anything that formats the pair as a string shows the
            /// display value rather than the code.
            /// </summary>
            public override string ToString()
            {
                return DisplayValue;
            }

        }


        private ColumnFilterPromptDefn promptdefn;
        /// <summary>
        /// Choices read from the list data model. This stays null when no data model was passed.
        /// </summary>
        private List<PromptValuePair> promptvalues;
        /// <summary>
        /// Value pairs that Serialize writes and the XmlNode constructor fills. The list starts
        /// empty so that pairs can be added straight away.
        /// </summary>
        private List<PromptValuePair> promptValuePairList = new List<PromptValuePair>();
        PromptListDataModel promptDM;

        /// <summary>
        /// Set true only when the prompt source lists explicit choices. Otherwise it keeps its
        /// default of false.
        /// </summary>
        private bool PromptHasSpecficValue;

        private string formula;
        private string codeformula;
        private string subjectArea;
        /// <summary>
        /// Operator text. Only the XmlNode constructor and the PersistedOperator setter assign it.
        /// </summary>
        private string op;
        private bool isrequired;
        private bool isLimited;
        /// <summary>
        /// SQL of the formulas that constrain this prompt. It stays null unless the metadata
        /// constructor found a constraint.
        /// </summary>
        private List<string> limitedbylist;
        private DataType dataType;
        private ColumnFormula__FormulaUse formulause;
        /// <summary>
        /// Primary type of the code column, read from the prompt JSON. Serialize does not write it.
        /// </summary>
        private TypeUtil__DataType formulauseCodeType;
        private bool promptopisprompted;
        private bool allChoiceIncluded;
        /// <summary>
        /// Wraps an existing definition with a given value list. The list replaces the empty
        /// default, and no other field is set.
        /// </summary>
        public SVPrompt(ColumnFilterPromptDefn prompt, List<PromptValuePair> ValuePairList)
        {
            promptdefn = prompt;
            promptValuePairList = ValuePairList;
            
        }
        public bool HasSpecficValue
        {
            get
            {
                return PromptHasSpecficValue;
            }
        }
        public PromptListDataModel PromptDM
        {
            get
            {
                return promptDM;
            }
        }
        public ColumnFilterPromptDefn Defn
        {
            get
            {
                return promptdefn;
            }
        }
        /// <summary>
        /// Null when the metadata constructor got no data model. The other constructors never set
        /// it.
        /// </summary>
        public List<PromptValuePair> Values
        {
            get
            {
                return promptvalues;
            }
        }
        /// <summary>
        /// Keeps the data model for InitializeFormulas and copies its items into value pairs. Any
        /// item whose key equals a fixed marker string is skipped. Each code value keeps the item's
        /// key object as it is.
        /// </summary>
        void PopulatePromptValues(PromptListDataModel pldm)
        {
            this.promptDM = pldm;
            if (promptDM != null)
            {
                List<PromptValuePair> pvpl = new List<PromptValuePair>();
                for (int i = 0; i < promptDM.Items.Count; i++)
                {
                    PromptListItem item = (PromptListItem)promptDM.Items[i];
                    if ("*)nqgtu(*" != item.KeyValue.ToString())
                    {
                        PromptValuePair pv = new PromptValuePair(item.KeyValue, item.DisplayValue.ToString());
                        pvpl.Add(pv);
                    }
                }
                this.promptvalues = pvpl;
            }
        }
        /// <summary>
        /// Reads IncludeAllChoices by reflection from whatever control type the prompt uses. If the
        /// property is missing or its value is not a Boolean, the flag stays false.
        /// </summary>
        void InitializelChoiceIncluded()
        {
            this.allChoiceIncluded = false;
            Type type = promptdefn.PromptUIControl.GetType();
            PropertyInfo prop = type.GetProperty("IncludeAllChoices");
            if (null != prop)
            {
                Object value = prop.GetValue(promptdefn.PromptUIControl,null);
                if(value is Boolean){
                    this.allChoiceIncluded = (Boolean)value;

                }
            }
        }
        /// <summary>
        /// Stores the definition first, because the later initialisation steps read promptdefn.
        /// </summary>
        private void InitPromptDefn(ColumnFilterPromptDefn prompt)
        {
            this.promptdefn = prompt;
            List<PromptChoiceDefn> pcdl = (List<PromptChoiceDefn>)prompt.PromptSource.PromptChoices;
            if ((null != pcdl) && (pcdl.Count > 0))
            {
                this.PromptHasSpecficValue = true;
            }
        }
      

        /// <summary>
        /// Resolves the display and code formulas. A plain SQL expression becomes the formula, with
        /// DEFAULT use and no code formula. A column expression supplies its own formula use, and
        /// its sub-formulas are then walked.
        /// </summary>
        void InitializeFormulas()
        {
          
            //If prompt have simple expression  ...otherwise it should be a ColumnExpression.
            if(promptdefn.Formula.Expr is SQLExpression){
                this.formula = ((SQLExpression)promptdefn.Formula.Expr).Sql;
                this.codeformula = null;
                this.formulause = ColumnFormula__FormulaUse.DEFAULT;

                

            }else {
              
                this.formulause = ((ColumnExpression)promptdefn.Formula.Expr).FormulaUse.Value;

                foreach(ColumnFormula cf in ((ColumnExpression)this.promptdefn.Formula.Expr).ColumnFormulaList){
                   ColumnFormula__FormulaUse? formulause   =  cf.FormulaUse;
                   // A CODE entry sets the code formula and its type, and a DISPLAY entry sets the
                   // formula. If several entries share a use, the last one wins.
                   if (formulause.Value == ColumnFormula__FormulaUse.CODE)
                   {
                       this.codeformula = ((SQLExpression)cf.Expr).Sql;

                       

                       try
                       {
                           // Reads dataType.codeColumnPrimaryType from the data model's JSON.
                           // "string" gives STRING and any other value gives UNKNOWN. Any failure
                           // while parsing or looking up, including an absent data model, also
                           // gives UNKNOWN.
                           JavaScriptSerializer serializer = new JavaScriptSerializer();
                           dynamic obj = serializer.Deserialize<object>(this.PromptDM.PromptJSONString);

                           string s = obj["dataType"]["codeColumnPrimaryType"].ToString();
                           if (s == "string")
                           {
                               this.formulauseCodeType = TypeUtil__DataType.STRING;

                           }
                           else
                           {

                               this.formulauseCodeType = TypeUtil__DataType.UNKNOWN;
                           }
                       }
                       catch (Exception)
                       {
                           formulauseCodeType = TypeUtil__DataType.UNKNOWN;
                       }

                   }
                   else if(ColumnFormula__FormulaUse.DISPLAY == formulause.Value)
                   {
                        this.formula = ((SQLExpression)cf.Expr).Sql;

                        
                   }
                }

                
            }


              
             
           
           
        }
        /// <summary>
        /// True when the formula came from a plain SQL expression, or when the XML held no
        /// recognised FormulaUse.
        /// </summary>
        public bool IsRegularColumn
        {
            get
            {
                return this.formulause == ColumnFormula__FormulaUse.DEFAULT;
            }
        }
        public bool IsCodeUse
        {
            // True only for CODE use; DISPLAY and DEFAULT both give false.
            get
            {   bool iscode = false;
                if (this.PersistedFormulaUse == ColumnFormula__FormulaUse.CODE)
                {
                    iscode = true;
                }
                return iscode;
            }
        }
        /// <summary>
        /// Looks up the column data type by subject area and display formula, so both must be set
        /// first. With a report path it asks the metadata service for "SubjectArea.Formula";
        /// otherwise it looks up the presentation column. If neither yields a type, or either call
        /// throws, dataType keeps its default and the exception is only traced.
        /// </summary>
        private void InitializeDataType(PELMELIOServiceManager pelmelioSvsMgr, string reportPath)
        {
            RPDMetadataSvs svs = pelmelioSvsMgr.RPDMetadataSvs;
            try
            {
                DataType? cdtype = null;
                if (!string.IsNullOrEmpty(reportPath))
                {
                    cdtype = svs.getColumnDataType(reportPath, this.subjectArea + "." + this.formula);

                }
                else
                {
                   PresentationColumn pc = pelmelioSvsMgr.GetPresenationColumn(this.subjectArea, this.formula);
                    if (null != pc)
                    {
                        cdtype = (DataType?)pc.DataType;
                    }
                    
                }
                if (cdtype.HasValue)
                {
                    this.dataType = cdtype.Value;
                }
                 

            }
            catch (PELMELIOException je)
            {
              Utils.Utility.TraceException(je);
                

            }
            catch (Exception ex)
            {
                 Utils.Utility.TraceException(ex);
             

            }


        }
        
        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="pelmelioSvsMgr"></param>
        /// <param name="pldm"></param>
        /// <param name="prompt"></param>
        /// <param name="reportPath"></param>
        public SVPrompt(PELMELIOServiceManager pelmelioSvsMgr,  PromptListDataModel pldm, ColumnFilterPromptDefn prompt,string reportPath)
        {
            //pldm is the datamodel that holds the references to the aggregated prompt defn such as the choices
            this.PopulatePromptValues(pldm);
            // InitPromptDefn sets promptdefn, which InitializelChoiceIncluded and
            // InitializeFormulas read later. PopulatePromptValues above has already stored the
            // data model that InitializeFormulas parses.
            this.InitPromptDefn(prompt);
            ColumnFilterPromptDescriptor pd = new ColumnFilterPromptDescriptor(prompt);
 
            ConstrainPromptDefn cd = pd.GetConstrainPrompt();
            // A None constraint leaves limitedbylist null, and any other type marks the prompt
            // limited. For type All the list stays empty. Other types collect the SQL of each
            // constraining formula, taking only the DISPLAY sub-formulas of a column expression.
            if (cd.Type.Value == ConstrainPromptDefn__ConstrainType.None)
            {
                this.isLimited = false;
            }
            else
            {
                this.isLimited = true;
                List<string> limitedby = new List<string>();
                if (cd.Type.Value != ConstrainPromptDefn__ConstrainType.All)
                {
                    foreach (ColumnFormula cf in cd.ConstrainedByFormulaList)
                    {
                        if(cf .Expr is SQLExpression){
                            limitedby.Add(((SQLExpression)cf.Expr).Sql);
                        }else if(cf.Expr is ColumnExpression){
                            foreach (ColumnFormula cfst in ((ColumnExpression)cf.Expr).ColumnFormulaList)
                            {
                                if (cfst.FormulaUse.Value == ColumnFormula__FormulaUse.DISPLAY)
                                {
                                    limitedby.Add(((SQLExpression)cfst.Expr).Sql);
                                }
                            }
                        }
                        
                    }
                   
                }
                this.limitedbylist = limitedby;
                
            }
            // The subject area must be set before InitializeDataType, which joins it with the
            // formula.
            this.subjectArea = pd.GetSubjectArea();
            // The operator counts as prompted only when it is present and equals In; a missing
            // operator gives false. The op field itself is not set in this constructor.
            if (pd.GetPromptOperator().Operator.HasValue)
            {
                if (pd.GetPromptOperator().Operator.Value == PromptOperatorDefn__Operator.In)
                {
                    this.promptopisprompted = true;
                }else{
                    this.promptopisprompted = false;
                }
            }else{
                this.promptopisprompted = false;
            }
            this.isrequired = pd.IsRequired();
            this.InitializelChoiceIncluded();
            // Formulas are resolved before the data type, because the type lookup uses the display
            // formula.
            this.InitializeFormulas();
            this.InitializeDataType(pelmelioSvsMgr,reportPath);

           
        }
        
        /// <summary>
        /// Serialize the object to the xml format
        /// </summary>
        /// <returns></returns>
        
        public string Serialize()
        {
            // Builds the fragment by hand. Boolean attributes are written as True or False, which
            // the XmlNode constructor reads without regard to case. Text content goes through
            // SecurityElement.Escape so that characters such as < and & stay valid XML.
            StringBuilder sbxml = new StringBuilder();
            //the prompt element
            sbxml.Append("<Prompt IsRequried=\"");
            // The IsRequried attribute name must match the one the XmlNode constructor reads.
            sbxml.Append(this.PersistedIsRequired);
            sbxml.Append("\"");
            sbxml.Append(" IsAllChoiceIncluded=\"");
            sbxml.Append(this.AllChoicesIncluded);
            sbxml.Append("\"");
            sbxml.Append(" OperIsPrompted=\"");
            sbxml.Append(this.promptopisprompted);
            sbxml.Append("\"");
            sbxml.Append(" IsLimited=\"");
            sbxml.Append(this.PersistedIsLimited);
            sbxml.AppendLine("\">");
            sbxml.Append("<SubjectArea>");
            if ((null != this.PersistedSubjectArea) && !this.PersistedSubjectArea.Equals(string.Empty))
            {
                sbxml.Append(SecurityElement.Escape(this.PersistedSubjectArea));
            }
            sbxml.AppendLine("</SubjectArea>");
            sbxml.Append("<Formula>");
            // Any exception while reading the formula is swallowed, which leaves the element
            // empty.
            try
            {
                string ofml = this.PersistedFormula;
                if ((null != ofml) && !ofml.Equals(string.Empty))
                {
                    sbxml.Append(SecurityElement.Escape(ofml));
                }
            }
            catch (Exception)
            {
            }
            sbxml.AppendLine("</Formula>");
            sbxml.Append("<CodeFormula>");
            try
            {
                string cfml = this.PersistedCodeFormula;
                if ((null != cfml) && !cfml.Equals(string.Empty))
                {
                    sbxml.Append(SecurityElement.Escape(cfml));
                }
            }
            catch (Exception)
            {
            }
            sbxml.AppendLine("</CodeFormula>");
            sbxml.Append("<Operator>");
            sbxml.Append(this.PersistedOperator);
            sbxml.AppendLine("</Operator>");
            sbxml.Append("<Values>");
            // Each Pair holds CodeValue first and DisplayValue last, and the XmlNode constructor
            // relies on that order through FirstChild and LastChild. A null value gives an empty
            // element.
            if (null != this.PersistedPromptValuePairList)
            {
                foreach (PromptValuePair pvp in this.PersistedPromptValuePairList)
                {
                    sbxml.Append("<Pair>");
                    sbxml.Append("<CodeValue>");
                    if (null != pvp.CodeValue)
                    {
                        sbxml.Append(SecurityElement.Escape(pvp.CodeValue.ToString()));
                    }
                    sbxml.Append("</CodeValue>");
                    sbxml.Append("<DisplayValue>");
                    if (null != pvp.DisplayValue)
                    {
                        sbxml.Append(SecurityElement.Escape(pvp.DisplayValue));
                    }
                    sbxml.Append("</DisplayValue>");
                    sbxml.Append("</Pair>");
                }
            }
            sbxml.AppendLine("</Values>");
            sbxml.Append("<FormulaUse>");
            // DEFAULT is written as an empty element, which reading maps back to DEFAULT.
            if (this.PersistedFormulaUse != ColumnFormula__FormulaUse.DEFAULT)
            {
                sbxml.Append(this.PersistedFormulaUse.ToString());
            }
            sbxml.AppendLine("</FormulaUse>");
           
            sbxml.Append("</Prompt>");

            return sbxml.ToString();
        }

        /// <summary>
        /// Rebuilds a prompt from the element that Serialize writes. Every element and attribute
        /// read here must exist, or a NullReferenceException is thrown. The limited-by list, data
        /// type and code column type are not restored and keep their defaults.
        /// </summary>
        public SVPrompt(XmlNode svPromptNode)
        {
            this.op = svPromptNode.SelectSingleNode("Operator").InnerText.Trim();//must not empty
            // Any value other than "true", in any letter case, reads as false.
            this.isrequired = svPromptNode.Attributes["IsRequried"].Value.ToLower().Equals("true") ?  true : false;
            this.allChoiceIncluded = svPromptNode.Attributes["IsAllChoiceIncluded"].Value.ToLower().Equals("true") ? true : false;
            this.promptopisprompted = svPromptNode.Attributes["OperIsPrompted"].Value.ToLower().Equals("true") ? true : false;
            this.isLimited = svPromptNode.Attributes["IsLimited"].Value.ToLower().Equals("true") ? true : false;
            this.formula = svPromptNode.SelectSingleNode("Formula").InnerText.Trim();
            this.codeformula = svPromptNode.SelectSingleNode("CodeFormula").InnerText.Trim();
            this.subjectArea = svPromptNode.SelectSingleNode("SubjectArea").InnerText.Trim();
            string fu = svPromptNode.SelectSingleNode("FormulaUse").InnerText.Trim();
            // The text written for CODE or DISPLAY maps back to that use. An empty element or any
            // unknown text maps to DEFAULT.
            if(FORMULAUSE_CODE == fu){
                this.formulause = ColumnFormula__FormulaUse.CODE;
            }else if(FORMULAUSE_DISPLAY == fu){
                this.formulause = ColumnFormula__FormulaUse.DISPLAY;
            }else{
                this.formulause = ColumnFormula__FormulaUse.DEFAULT;
            }
            XmlNodeList values = svPromptNode.SelectSingleNode("Values").ChildNodes;
            
            // Code values come back as strings, whatever type they had when written.
            foreach(XmlNode pairnode in values){
                PromptValuePair pair = new PromptValuePair(pairnode.FirstChild.InnerText, pairnode.LastChild.InnerText);
                promptValuePairList.Add(pair);
            }
          
        }
        /// <summary>
        /// Appends to the persisted list that Serialize writes.
        /// </summary>
        public void AddPromptvaluePair(object code, string display)
        {
           PromptValuePair pair = new PromptValuePair(code, display);
           promptValuePairList.Add(pair);
        }
        
        /// <summary>
        /// Setting this replaces the list that Serialize writes and AddPromptvaluePair appends to.
        /// </summary>
        public List<PromptValuePair> PersistedPromptValuePairList
        {
            get
            {
                return promptValuePairList;

            }set{
                promptValuePairList = value;
            }
        }

     
        public ColumnFormula__FormulaUse PersistedFormulaUse
        {
            get
            {
                return this.formulause;
            }
        }

        public TypeUtil__DataType PersistedFormulauseCodeType
        {
            get
            {
                return this.formulauseCodeType;
            }
        }
        public string PersistedFormula
        {
            get
            {
                return formula;
            }
        }
        public string PersistedCodeFormula
        {
            get
            {
                return codeformula;
            }
        }
        public string PersistedSubjectArea
        {
            get
            {
                return subjectArea;
            }
        }

        public string PersistedOperator
        {
            get
            {
                return op;
            }
            set
            {
                this.op = value;
            }
        }

        public bool PromptOpIsPrompted
        {
            get
            {
                return promptopisprompted;
            }
        }
        public bool PersistedIsRequired
        {
            get
            {
                return isrequired;
            }
        }
        public bool PersistedIsLimited
        {
            get
            {
                return isLimited;
            }
        }
        public List<string> PersistedLimitedByList
        {
            get
            {
                return limitedbylist;
            }
        }
        public DataType PersistedDataType
        {
            get
            {
                return this.dataType;
            }
        }
        public bool AllChoicesIncluded
        {
            get
            {
                return allChoiceIncluded;
            }
        }
        /// <summary>
        /// Converts each data model item to a pair. When all choices are included, an item whose
        /// key equals a fixed marker string becomes the shared AllColumnValuesPair; otherwise that
        /// item is treated like any other. With InsertOnly set, only items whose display text
        /// equals it are kept. For example, InsertOnly "East" over items East, West, East yields
        /// two pairs.
        /// </summary>
        public static List<PromptValuePair> GetValuePairFromDMList(PromptListDataModel DM, bool bAllChoicesIncluded,string InsertOnly = null)
        {
            List<PromptValuePair> promptValuePairList = new List<PromptValuePair>();
            for (int i = 0; i < DM.Items.Count; i++)
            {
                // *)nqgtac(*  
                if (bAllChoicesIncluded && DM.Items[i].KeyValue.Equals("*)nqgtac(*"))
                {
                    promptValuePairList.Add(UI.PromptDialog.AllColumnValuesPair);
                }
                else
                {
                    string display =  DM.Items[i].DisplayValue.ToString();
                    if ((null == InsertOnly) || (InsertOnly == display))
                    {
                        PromptValuePair pv = new PromptValuePair(DM.Items[i].KeyValue, display );
                        promptValuePairList.Add(pv);
                    }
                }
            }
            return promptValuePairList;
        }
    }
}
