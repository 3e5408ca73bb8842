/*
 * Represents one dimension placed in a query grid, extending Axis with its POV member and
 * attribute options. It also holds a top-set container built on first read, a remembered top-set
 * index kept in range, and the attribute dimensions that apply to it. Static helpers build caption
 * text for member descriptors. They also clone objects, trying binary serialization for
 * serializable types, then XML serialization, then a field-by-field reflection copy.
 */
namespace SmartQuery
{
    #region "System assemblies"
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Text;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.Reflection;
    using SmartQuery.Properties;
    using SetOperations;
    #endregion "System assemblies"

    /// <summary>
    /// UI unit, which represents an indivisiable, mutually exclusive view of the query.
    /// </summary>
    public class GridItem : Axis
    {

        #region "Methods to clone objects deep"

        /// <summary>
        /// Copies every public and non-public instance field of the source's runtime type into a
        /// new T, so reference-typed fields end up shared between source and copy.
        /// </summary>
        internal static T ShallowCloneWithReflection<T>(T source) where T : new()
        {
            T target = new T();
            FieldInfo[] fldInfo =
                source.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            foreach (FieldInfo fi in fldInfo)
                fi.SetValue(target, fi.GetValue(source));
            return target;
        }

        /// <summary>
        /// Make a deep copy of object within the framework using serialization
        /// </summary>
        /// <exception cref="System.ApplicationException">Object must be marked Serializable</exception>
        /// <exception cref="System.Exception">Serialization failed</exception>
        internal static T CloneWithBinSerialization<T>(T source)
        {
            // Serializes into memory, rewinds to the start and deserializes, giving a separate
            // copy of the serialized object graph; the using block disposes the stream.
            IFormatter formatter = new BinaryFormatter();
            Stream stream        = new MemoryStream();
            using(stream)
            {
                formatter.Serialize(stream, source);
                stream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Make a deep copy of object within the framework using serialization
        /// </summary>
        /// <exception cref="System.ApplicationException">Object must be marked Serializable</exception>
        /// <exception cref="System.Exception">Serialization failed</exception>
        internal static T Clone<T>(T source) where T : new()
        {
            // A null source gives default(T) before any serializer is tried.
            if (source == null)
                return default(T);
            
            // Tries binary serialization first, then XML, then a shallow reflection copy. The XML
            // path returns default(T) without throwing when it fails, so that result falls through
            // to the reflection copy.
            if (typeof(T).IsSerializable)
                return CloneWithBinSerialization<T>(source);

            T returnVal = default(T);
            try
            {
                returnVal = Clone(source, new XmlSerializer(typeof(T)));
                if (returnVal != null)
                    return returnVal;
            }
            catch (Exception ex)
            {
                Extension.ProcessException("Serialization failed", ex);
            }
            return ShallowCloneWithReflection(source);
        }

        /// <summary>
        /// Returns default(T) instead of throwing when serialization fails; the error is traced,
        /// and the stream is closed in every case.
        /// </summary>
        internal static T Clone<T>(T source, XmlSerializer serializer)
        {
            MemoryStream stream = null;
            try
            {
                stream = new MemoryStream();
                serializer.Serialize(stream, source);
                stream.Seek(0, SeekOrigin.Begin);
                return (T)serializer.Deserialize(stream);
            }
            catch (Exception ex)
            {
                Extension.TraceErrorInSmartView(ex.Message);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return default(T);
        }

        #endregion "Methods to clone objects deep"

        public MemberEssb PointOfViewMember;
        public string PointOfViewMemberAttrib;
        public bool   UseAttributeInPOV;
        internal string VariableName;

        /// <summary>
        /// Used in the UI, gets caption for UI based members
        /// </summary>
        internal static void GetCaption(GridItem item, MemberDescriptorBase[] members, StringBuilder sb)
        {
            // The first member is preceded by the formatted selected-members prefix for the item's
            // dimension, and later ones by ", ". With no members, the prefix is followed by the
            // dimension in parentheses, e.g. "(Year)".
            int i = 0;
            foreach (MemberDescriptorBase md in members)
            {
                if (i++ > 0)
                    sb.Append(", ");
                else
                    sb.AppendFormat(Resources.STR_SELECTED_MEMBERS, item.Dimension);

                MemberDescriptorBase.GetCaption(md, sb);
            }
            if (i == 0)
            {
                sb.AppendFormat(Resources.STR_SELECTED_MEMBERS, item.Dimension);
                sb.AppendFormat("({0})", item.Dimension);
            }
        }

        internal static string[] GetMemberCaptionArray(MemberDescriptorBase[] descr)
        {
            StringBuilder sb = new StringBuilder();
            string[] ret     = new string[descr.Length];
            int i            = 0;
            foreach (MemberDescriptorBase md in descr)
            {
                // One builder is reused, so it is emptied before each caption.
                sb.Remove(0, sb.Length);
                MemberDescriptorBase.GetCaption(md, sb);
                ret[i++] = sb.ToString();
            }
            return ret;
        }

        private SetContainerWithSelectableBaseMembers _sets;

        public SetContainerWithSelectableBaseMembers TopSets
        {
            get
            {
                // The container, with a default entry for this item, is created only once the
                // dimension is set. Before that, the getter returns null and tries again on the
                // next read.
                if (_sets == null)
                {
                    if (!string.IsNullOrEmpty(base.Dimension))
                    {
                        _sets = new SetContainerWithSelectableBaseMembers();
                        _sets.AddDefaultEntry(this);
                    }
                }
                return _sets;
            }
            set 
            {
                _sets = value; 
            }
        }

        private int _previouslyUsedTopSetIdx;

        public int PreviouslyUsedTopSetIdx
        {
            get
            {
                // An index that is negative, past the last set, or read while no container exists
                // is reset to 0 and stored; for example, 5 with three sets becomes 0.
                if (_sets == null || _previouslyUsedTopSetIdx < 0 || _previouslyUsedTopSetIdx >= _sets.Count)
                    _previouslyUsedTopSetIdx = 0;
                return _previouslyUsedTopSetIdx;
            }
            set { _previouslyUsedTopSetIdx = value; }
        }

        private string[] _applicableAttrDimensions;

        public string[] ApplicableAttributeDimensions
        {
            get
            {
                // Never returns null; a null assigned through the setter is replaced by an empty
                // array on the next read.
                if (_applicableAttrDimensions == null)
                    _applicableAttrDimensions = new string[0];
                return _applicableAttrDimensions;
            }

            set
            {
                _applicableAttrDimensions = value;
            }
        }

        public GridItem()
        {
        }
    }
}
