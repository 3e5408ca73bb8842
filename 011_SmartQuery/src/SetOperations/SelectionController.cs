/*
 * Models member selections for a dimension. A SelectionModule holds filter units (string match,
 * top/bottom and data condition), each wrapping a lazily created descriptor, plus links to child
 * SetContainers, so modules and containers form a tree that the container walks recursively to
 * count names or remove branches. DimensionTopSetDefinition is a named sub-dimension set with
 * members, filters, sorting and custom members. SetContainerWithSelectableBaseMembers keeps a list
 * of these sets and gives each a unique "Name (n)" by scanning the names already in the list.
 */
using Oracle.SmartView.Interop.SVRC;
using SmartQuery;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace SetOperations
{
    public abstract class ISelectionUnit
    {
    }
    /// <summary>
    /// Wraps one filter descriptor; the descriptor is created on first read, and setting it to null
    /// makes the next read create a fresh one.
    /// </summary>
    public class Creative<T> : ISelectionUnit where T : new()
    {
        T _t;
        public T Descriptor
        {
            get { if (_t == null) _t = new T(); return _t; }
            set { _t = value; }
        }
    }
    public class StringMatch : Creative<FilterStringMatch> { }
    public class TopBottom : Creative<FilterTopBottom> { }
    public class DataFilter : Creative<SmartQuery.FilterNodeDataSelection> { }

    public class SelectionModule
    {
        List<SetLink> _children;
        List<ISelectionUnit> _filters;
        public bool uiExpanded;
        public List<SetLink> ChildLinks
        {
            get { if (_children == null)_children = new List<SetLink>(); return _children; }
            set { _children = value; }
        }
        public List<ISelectionUnit> Filters
        {
            get { if (_filters == null)_filters = new List<ISelectionUnit>(3); return _filters; }
            set { _filters = value; }
        }

        /// <summary>
        /// Looks up the unit by simple type name. If none is found, it creates one and appends it
        /// to Filters, so merely reading a filter property adds that unit.
        /// </summary>
        static ISelectionUnit GetFilterContainer(SelectionModule selModule, Type type)
        {
            ISelectionUnit toBeReturned;
            foreach (ISelectionUnit unit in selModule.Filters)
            {
                if (unit.GetType().Name == type.Name)
                    return unit;
            }
            toBeReturned = (ISelectionUnit)Activator.CreateInstance(type);
            selModule.Filters.Add(toBeReturned);
            return toBeReturned;
        }

        internal FilterNodeDataSelection DataFilter
        {
            get 
            {
                // Ensures the data filter always has a Condition before it is returned; the second
                // lookup finds the same unit that the first one created.
                FilterNodeDataSelection result = ((DataFilter)GetFilterContainer(this, typeof(DataFilter))).Descriptor;
                if (result.Condition == null)
                    result.Condition = new Selection();
                return ((DataFilter)GetFilterContainer(this, typeof(DataFilter))).Descriptor; 
            }
            set {  ((DataFilter)GetFilterContainer(this, typeof(DataFilter))).Descriptor = value; }
        }

        internal FilterStringMatch StringSearch
        {
            get { return ((StringMatch)GetFilterContainer(this, typeof(StringMatch))).Descriptor; }
            set { ((StringMatch)GetFilterContainer(this, typeof(StringMatch))).Descriptor = value; }
        }
        internal FilterTopBottom TopBottom
        {
            get { return ((TopBottom)GetFilterContainer(this, typeof(TopBottom))).Descriptor; }
            set { ((TopBottom)GetFilterContainer(this, typeof(TopBottom))).Descriptor = value; }
        }

        /// <summary>
        /// Priority is top/bottom, then string match, then data condition, and otherwise the
        /// empty-filter text. Each check creates its unit if it is missing.
        /// </summary>
        internal string Description(string topSetName, string dimension)
        {
            if (TopBottom.IsValid)
                return TopBottom.ToString();
            if (StringSearch.IsValid)
                return StringSearch.ToString();
            if (DataFilter.Condition.IsValid)
                return DataFilter.Condition.GetUIString(topSetName, dimension);
            return SmartQuery.Properties.Resources.STR_FILTER_EMPTY;
        }
        string _name;
        public string Name
        {
            get
            {
                // Reading an unset name stores the default text, after which IsDefaultName also
                // reports true through the prefix check.
                if (string.IsNullOrEmpty(_name))
                    _name = SmartQuery.Properties.Resources.STR_FILTER_EMPTY;
                return _name;
            }
            set { _name = value; }
        }
        internal static bool IsDefaultName(SelectionModule instance)
        {
            return instance._name == null || instance._name.StartsWith(SmartQuery.Properties.Resources.STR_FILTER_EMPTY);
        }

        /// <summary>
        /// Compares exact runtime types, so Add and Insert silently ignore a second unit of a type
        /// that is already present.
        /// </summary>
        static bool CanAdd(SelectionModule obj, ISelectionUnit unit)
        {
            foreach (ISelectionUnit currentUnit in obj.Filters)
            {
                if (currentUnit.GetType().Equals(unit.GetType()))
                    return false;
            }
            return true;
        }
        public void Add(ISelectionUnit unit)
        {
            if (CanAdd(this,unit))
                Filters.Add(unit);
        }

        public DataFilter Filter
        {
            get
            {
                // Uses an is check, so a subclass of DataFilter also counts; a new one is appended
                // when none exists.
                foreach (ISelectionUnit unit in Filters)
                {
                    if (unit is DataFilter)
                        return (DataFilter)unit;
                }
                DataFilter newFilter = new DataFilter();
                Filters.Add(newFilter);
                return newFilter;
            }
        }

        public void Insert(int index, ISelectionUnit unit)
        {
            if (CanAdd(this,unit))
                Filters.Insert(index, unit);
        }

        public void Move(ISelectionUnit unit, int nNewPosition)
        {
            // The new position is an index into the list after removal; a unit not yet in the list
            // is simply inserted.
            Filters.Remove(unit);
            Filters.Insert(nNewPosition, unit);
        }
    }
   

    /// <summary>
    /// One level of the selection tree: each module's ChildLinks lead to nested containers.
    /// </summary>
    public class SetContainer : List<SelectionModule>
    {
        public bool ExcludeDuplicates;
        public SetContainer()
        {
            ExcludeDuplicates = false;
        }
        /// <summary>
        /// Counts modules whose name starts with the prefix, ignoring case, across this container
        /// and every nested one. Example: "Top" matches "Top 10" and "top (2)" but not "My Top".
        /// </summary>
        static int CountNamesStartingWith(SetContainer container, string name)
        {
            int count = 0;
            foreach (SelectionModule module in container)
            {
                if (module.Name.IndexOf(name, StringComparison.InvariantCultureIgnoreCase) == 0)
                    ++count;
                for (int n = 0; n < module.ChildLinks.Count; n++)
                {
                    count += CountNamesStartingWith(module.ChildLinks[n].Child, name);
                }
            }
            return count;
        }

        public int CountNamesStartingWith(string name)
        {
            return CountNamesStartingWith(this, name);
        }

        /// <summary>
        /// Searches depth-first and stops at the first link whose child equals the target, removing
        /// that link from its module. List equality is by reference, so only that exact container
        /// is removed.
        /// </summary>
        static bool RemoveContainer(SetContainer container, SetContainer containerToRemove)
        {
            bool outcome = false;
            foreach (SelectionModule module in container)
            {
                if (outcome == true)
                    break; // removal completed!
                for (int n = 0; n < module.ChildLinks.Count && !outcome; n++)
                {
                    if (module.ChildLinks[n].Child.Equals(containerToRemove))
                    {
                        module.ChildLinks.RemoveAt(n);
                        outcome = true;
                    }
                    else
                    {
                        outcome = RemoveContainer(module.ChildLinks[n].Child, containerToRemove);
                    }
                }
            }
            return outcome;
        }
        static bool RemoveLink(SetContainer container, SetLink linkToRemove)
        {
            bool outcome = false;
            foreach (SelectionModule module in container)
            {
                if (outcome == true)
                    break; // removal completed!
                for (int n = 0; n < module.ChildLinks.Count && !outcome; n++)
                {
                    if (module.ChildLinks[n].Equals(linkToRemove))
                    {
                        module.ChildLinks.RemoveAt(n);
                        outcome = true;
                    }
                    else
                        outcome = RemoveLink(module.ChildLinks[n].Child, linkToRemove);
                }
            }
            return outcome;
        }

        /// <summary>
        /// Removes a container from the set tree
        /// </summary>
        /// <param name="container"></param>
        public void Remove(SetContainer container)
        {
            // Removing the root itself empties it, because no parent link exists to remove.
            if (this.Equals(container))
                Clear();
            else
                RemoveContainer(this, container);
        }
        /// <summary>
        /// Removes links and their target SetContainer from their parent set tree links
        /// </summary>
        /// <param name="link"></param>
        public void Remove(SetLink link)
        {
            RemoveLink(this, link);
        }
    }

    public class DimensionTopSetDefinition
    {
        /// <summary>
        /// This strings holds the value of the query variable that need to be replaced for the TOP SET
        /// </summary>
        internal string _strQueryVariable;
        /// <summary>
        /// Members the set is based on; CloneDimensionMembersOnly copies only this array.
        /// </summary>
        public MemberDescriptorBase[] MemberDescriptors;

        SetContainer _filterDefinitions;
        /// <summary>
        /// This object describes the top level selection
        /// </summary>
        public SetContainer FilterDefinitions
        {
            get { if (_filterDefinitions == null) _filterDefinitions = new SetContainer(); return _filterDefinitions; }
            set { _filterDefinitions = value; }
        }

        SmartQuery.Sorter _sorter;
        /// <summary>
        /// Object describing sorting for this set of 
        /// </summary>
        public SmartQuery.Sorter Sort
        {
            get { if (_sorter == null) _sorter = new Sorter(); return _sorter; }
            set { _sorter = value; }
        }

        CustomMembersImpl.CustomMembers _custMembers;
        public CustomMembersImpl.CustomMembers CustMembers
        {
            get { if (_custMembers == null) _custMembers = new CustomMembersImpl.CustomMembers(); return _custMembers; }
            set { _custMembers = value; }
        }
        public bool ShowBaseMembersWithCustomMembers;
        public bool AllowDuplicates;
        string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        string _id;
        public string ID
        {
            // Read through GetID, so setting an empty value makes the next read produce a new
            // GUID; Clone relies on this.
            get { return GetID(this); }
            set { _id = value; }
        }

        static string GetID(DimensionTopSetDefinition thisObj)
        {
            if (string.IsNullOrEmpty(thisObj._id))
                thisObj._id = Guid.NewGuid().ToString();
            return thisObj._id;
        }

        public DimensionTopSetDefinition()
        {
            ShowBaseMembersWithCustomMembers = true;
            AllowDuplicates = false;
        }
    }
    public class SetContainerWithSelectableBaseMembers : List<DimensionTopSetDefinition>
    {
        internal static string GetRegExpPattern_Naming(string prefix)
        {
            // return regular expression matching "abcd (1234)" where prefix_1="abcd"
            StringBuilder sb = new StringBuilder();
            // Example: prefix "Year" gives a pattern that matches "Year (3)" and " year(12)";
            // there is no end anchor, so "Year (3) old" matches too.
            sb.Append(@"^\s*");
            sb.Append(Regex.Escape(prefix));
            sb.Append(@"\s*\((\d+)\)");

            return sb.ToString();
        }

        /// <summary>
        /// Returns the number to append, where 0 means no suffix. With fAlwaysIndexed it is one
        /// above the highest found: "Year (1)" and "Year (3)" give 4, and an empty list gives 1.
        /// Otherwise an exact name with no indexed names gives 1, indexed names with the exact name
        /// give highest+1, and indexed names without the exact name give 0.
        /// </summary>
        internal static int GetNewIndex(SetContainerWithSelectableBaseMembers instance, string namePrefix, bool fAlwaysIndexed)
        {
            bool fExactMatch = false;
            int highestIndex = 0;

            string strRegExpPattern = GetRegExpPattern_Naming(namePrefix);

            foreach (DimensionTopSetDefinition dts in instance)
            {
                if (string.IsNullOrEmpty(dts.Name))
                    continue;
                if (dts.Name.Equals(namePrefix, StringComparison.InvariantCultureIgnoreCase))
                {
                    fExactMatch = true;
                    continue;
                }

                Match mLocal = Regex.Match(dts.Name, strRegExpPattern, RegexOptions.IgnoreCase);
                if (mLocal.Success && mLocal.Groups[1].Success)
                {
                    // No try surrounds this, so a digit run too large for int throws to the
                    // caller.
                    int nTempIndex = int.Parse(mLocal.Groups[1].Value);
                    if (nTempIndex > highestIndex)
                        highestIndex = nTempIndex;
                }
            }

            if (fAlwaysIndexed)
            {
                ++highestIndex;
            }
            else
            {
                if (highestIndex == 0)
                {   // no instance of branching on same "intelligent" value
                    if (fExactMatch)
                        ++highestIndex;
                }
                else
                {            // branching was already used on same member at least twice
                    if (!fExactMatch)
                        // start over
                        highestIndex = 0;
                    else
                        ++highestIndex;
                }
            }

            return highestIndex;
        }

        public void AddDefaultEntry(GridItem gridItemContainer)
        {
            MemberDescriptorBase memberDescriptor = new MemberDescriptorBase();
            memberDescriptor.Member = gridItemContainer.Dimension;
            DimensionTopSetDefinition selectableTopSet = new DimensionTopSetDefinition();
            selectableTopSet.MemberDescriptors = new MemberDescriptorBase[] { new MemberDescriptorBase(memberDescriptor) };
            AddItem(selectableTopSet, gridItemContainer.Dimension);
        }

        /// <summary>
        /// Deep-copies the set by XML serialization round trip, clears the ID so the copy gets a
        /// new GUID, and adds it under a fresh "Dimension (n)" name. Returns false and traces the
        /// message on any failure.
        /// </summary>
        public bool Clone(DimensionTopSetDefinition source, GridItem gridItemContainer)
        {
            bool fSuccess = false;

            StringBuilder sb = new StringBuilder();
            TextWriter sw = new StringWriter(sb);

            try
            {
                System.Xml.Serialization.XmlSerializer dts_serializer = BasicModel.GetSerializer(typeof(DimensionTopSetDefinition));
                dts_serializer.Serialize(sw, source);

                // Closing the writer before reading the buffer makes sure all serialized text is
                // in sb; setting it to null stops the finally block from closing it again.
                sw.Close();     // must flush!
                sw = null;

                TextReader sr = new StringReader(sb.ToString());

                DimensionTopSetDefinition newItem = (DimensionTopSetDefinition)dts_serializer.Deserialize(sr);
                newItem.ID = string.Empty; // make new ID

                AddItem(newItem, gridItemContainer.Dimension);
                fSuccess = true;
            }
            catch (Exception ex)
            {
                SmartQuery.Extension.TraceErrorInSmartView("Sub-dimension cloning failed: " + ex.Message);
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }

            return fSuccess;
        }
        /// <summary>
        /// Only the member array is copied, and Array.Clone is shallow, so both sets share the same
        /// descriptor objects; filters, sorting and custom members start empty.
        /// </summary>
        public void CloneDimensionMembersOnly(DimensionTopSetDefinition source, GridItem gridItemContainer)
        {
            DimensionTopSetDefinition newItem = new DimensionTopSetDefinition();
            newItem.MemberDescriptors = (MemberDescriptorBase[])source.MemberDescriptors.Clone();
            AddItem(newItem, gridItemContainer.Dimension);
        }

        public void AddItem(DimensionTopSetDefinition newItem, string dimensionName)
        {
            StringBuilder sb = new StringBuilder();
            // Always indexed: the first set for dimension "Year" is named "Year (1)".
            sb.AppendFormat("{0} ({1})", dimensionName, GetNewIndex(this, dimensionName, true));
            newItem.Name = sb.ToString();
            Add(newItem);
        }
        public void SetName(DimensionTopSetDefinition item, string newName, string dimensionName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(newName);

            // A name equal to the dimension name is always indexed; any other name gets a suffix
            // only when it collides. The item being renamed is still in the list, so its current
            // name counts in the scan.
            int nIndex = GetNewIndex(this, newName, newName.Equals(dimensionName, StringComparison.InvariantCultureIgnoreCase)/*indexed upon dimension name*/);
            if (nIndex > 0)
                sb.AppendFormat(" ({0})", nIndex);

            item.Name = sb.ToString();
        }
    }

    public class SetLink
    {
        public SetOperation Operation;
        SetContainer _child;
        /// <summary>
        /// The child container is created on first read, so Child is never null.
        /// </summary>
        public SetContainer Child { get { if (_child == null) _child = new SetContainer(); return _child; } set { _child = value; } }
    }
}
