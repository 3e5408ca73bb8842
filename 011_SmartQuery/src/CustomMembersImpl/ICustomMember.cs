/*
 * Defines the custom members a query can hold: a statistical function, a percentage of a parent
 * member, or a user-entered expression, gathered in a plain list. The abstract base gives every
 * member a GUID ID and a name, both filled in on first read. The name starts from the subclass's
 * DefaultName and is made unique against the current query by appending " (n)". Statistical
 * members map their enum value through a shared descriptor table to a caption and an MDX function
 * code. The other two kinds are configured through modal dialogs.
 */
using System;
using System.Windows.Forms;

namespace CustomMembersImpl
{
    public abstract class ICustomMember
    {
        private String _id;
        public  String ID
        {
            // The GUID is created on the first read, so assigning null or an empty string makes
            // the next read generate a fresh ID.
            get { if (String.IsNullOrEmpty(_id)) _id = System.Guid.NewGuid().ToString(); return _id; }
            set { _id = value; }
        }

        // calls the DefaultName property which must be overriden in derived classes
        // because these respective defaults are dependent on its own attributes:
        private String _name;
        public String Name
        {
            // Any exception while building the name is swallowed; if _name is still empty, the
            // next read tries again.
            get { if (String.IsNullOrEmpty(_name)) try { GenerateUniqueName(DefaultName, out _name); } catch (Exception) { } return _name; }
            set { _name = value;}
        } // public String Name

        internal static bool IsNameOK(String nodeName, out String newName)
        { // static - to use both elsewhere and in dialog validation
            // A valid name is trimmed, has 1 to 79 characters, contains no square brackets, and is
            // accepted by the current query; for example " Total " becomes "Total".
            newName = nodeName.Trim();
            return 0 < newName.Length && 80 > newName.Length && 0>newName.IndexOf("[") && 0> newName.IndexOf("]") 
                  && SmartQuery.Extension.Processor.CurrentQuery.IsValidCustomMemberName(newName);
        } // method 

        internal static void GenerateUniqueName(String newName, out String uniqueName)
        {
            uniqueName = newName;
            String oldName = newName;

            // Tries the base name, then "Base (1)" through "Base (9)"; when i reaches 10 the loop
            // exits before "Base (10)" is checked. If no candidate passes, uniqueName keeps the
            // trimmed last tried name, even though it was rejected.
            for (int i = 0; 10 > i; )
            {
                if (IsNameOK(newName, out uniqueName)) break;
                newName = String.Format("{0} ({1})", oldName, ++i);
            }
        }

        internal abstract Boolean IsValid { get; }
        protected abstract String DefaultName { get; }
    } // class ICustomMember

    public class StatisticalSimple : ICustomMember
    {
        /// <summary>
        /// Members must stay in the same order as the descriptor array, because FuncType is cast to
        /// int and used as the index; __COUNT only marks the number of real functions.
        /// </summary>
        public enum FunctionType
        {
            Sum,                        // TOTAL
            CountNonEmpty,              // COUNT_OF_VALUES (NONEMPTY)
            Average,                    // AVERAGE
            Maximum,                    // MAXIMAL
            Minimum,                    // MINIMUM
            SampleStandardDeviation,    // SAMPLE_STANDARD_DEVIATION
            PopulationStandardDeviation,// POPULATION_STANDARD_DEVIATION
            __COUNT,
        } // enum FunctionType
        internal struct Descr
        {
            public String Caption;
            public String FunctionCodeMDX;

            public Descr(String caption, String funcCodeMDX)
            {
                FunctionCodeMDX = funcCodeMDX;
                Caption = caption;
            }
        } // struct Descr

        private static StatisticalSimple.Descr[] _descriptors;
        /// <summary>
        /// The table is built once, on first use, with captions taken from resources; for example
        /// Average (2) maps to "AVG".
        /// </summary>
        internal static StatisticalSimple.Descr[] GetDescriptors()
        {
            if (null == _descriptors)
            {
                _descriptors = new Descr[] 
                                { 
                                    new Descr(SmartQuery.Properties.Resources.STR_TOTAL                , "SUM"     )
                                  , new Descr(SmartQuery.Properties.Resources.STR_COUNT_NONEMPTY       , "NONEMPTYCOUNT"    )
                                  , new Descr(SmartQuery.Properties.Resources.STR_AVERAGE              , "AVG"     )
                                  , new Descr(SmartQuery.Properties.Resources.STR_MAXIMUM              , "MAX"     )
                                  , new Descr(SmartQuery.Properties.Resources.STR_MINIMUM              , "MIN"     )
                                  , new Descr(SmartQuery.Properties.Resources.STR_SAMLP_STD_DEV        , "STDDEV"    )
                                  , new Descr(SmartQuery.Properties.Resources.STR_POP_STD_DEV          , "STDDEVP"    )
                                };
            } // if not yet initialized

            return _descriptors;
        } // method GetDescriptors

        private StatisticalSimple.FunctionType _funcType;
        public FunctionType FuncType
        {
            get 
            {
                // A stored value of __COUNT or higher is reset to Sum, so the descriptor lookups
                // below stay in range for those values.
                if (FunctionType.__COUNT <= _funcType) _funcType = FunctionType.Sum;
                return _funcType; 
            } // get
            set { _funcType = value; }
        } // public FunctionType FuncType

        internal String FunctionCodeMDX { get { return GetDescriptors()[(int)FuncType].FunctionCodeMDX; } }
        protected override String DefaultName { get { return GetDescriptors()[(int)FuncType].Caption; } }
        internal override bool IsValid { get { return true; } }

        public StatisticalSimple(FunctionType type)
        {
            FuncType = type;
        } // constructor

        public StatisticalSimple() : this(StatisticalSimple.FunctionType.Sum) { } // default constructor
    } // class
    public class PctToParent : ICustomMember
    {
        /// <summary>
        /// The dialog gets this instance and the dimension; the method returns true only when the
        /// user closes it with OK.
        /// </summary>
        internal Boolean Configure(String thisDimension)
        {
            var dialog = new SmartQuery.FormContributionToParent();
            dialog.Descriptor = this;
            dialog.ThisDimension = thisDimension;
            return DialogResult.OK == dialog.ShowDialog();
        }
        public String  ValueDimension;
        public String  ValueMember;
        public int     nLevel;

        /// <summary>
        /// Without both a member and a dimension the name is the invalid caption. For a non-unique
        /// member, '@' becomes '.' and brackets are removed before it goes into the contribution
        /// caption.
        /// </summary>
        private static String GetDefaultName(PctToParent instance)
        {
            if (String.IsNullOrEmpty(instance.ValueMember) || String.IsNullOrEmpty(instance.ValueDimension)) return SmartQuery.Properties.Resources.STR_INVALID;
            if (SmartQuery.FormatterMDX.IsNonUnique(instance.ValueMember)) return String.Format(SmartQuery.Properties.Resources.STR_CONTRIBUTION, instance.ValueMember.Replace("@", ".").Replace("[", String.Empty).Replace("]", String.Empty));
            return String.Format(SmartQuery.Properties.Resources.STR_CONTRIBUTION, instance.ValueMember);
        }

        public override String ToString()
        {
            // A non-unique member is returned unchanged; otherwise it is qualified, e.g. dimension
            // "Region" and member "East" give "[Region].[East]".
            return SmartQuery.FormatterMDX.IsNonUnique(ValueMember) ? ValueMember : String.Format("[{0}].[{1}]", ValueDimension, ValueMember);
        } // method

        protected override String DefaultName { get { return GetDefaultName(this); } }
        internal override bool IsValid { get { return !String.IsNullOrEmpty(ValueDimension) && !String.IsNullOrEmpty(ValueMember); } }

    } // class

    public class UserEntered : ICustomMember
    {
        public String OriginalText;
        public String ThisDimension;

        /// <summary>
        /// The dialog edits a copy of the text; text and dimension are stored only on OK, so Cancel
        /// leaves the member as it was.
        /// </summary>
        internal bool Configure(String thisDimension, String oppositeDimension)
        {
            var dialog              = new SmartQuery.FromCustomMember(thisDimension, oppositeDimension);
            dialog.QueryText        = this.OriginalText;
             
            bool result             = DialogResult.OK == dialog.ShowDialog();

            if (result)
            {
                this.OriginalText   = dialog.QueryText;
                this.ThisDimension  = thisDimension;
            } // if

            return result;
        } // method

        /// <summary>
        /// The dimension is inserted into the default-name caption only when both text and
        /// dimension are set.
        /// </summary>
        protected override String DefaultName { get { return IsValid ? String.Format(SmartQuery.Properties.Resources.STR_DEFAULT_CUST_MEMBER_NAME, ThisDimension) : SmartQuery.Properties.Resources.STR_INVALID; } }
        internal override bool IsValid { get { return !String.IsNullOrEmpty(OriginalText) && !String.IsNullOrEmpty(ThisDimension); } }
    } // class

    public class CustomMembers : System.Collections.Generic.List<ICustomMember>
    {
    } // class
} // CustomMembersImpl
