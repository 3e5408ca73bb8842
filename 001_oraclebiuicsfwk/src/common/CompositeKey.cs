using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using System;

#region ReSharper Directives

// ReSharper disable CompareNonConstrainedGenericWithNull
// ReSharper disable InconsistentNaming
// ReSharper disable InheritdocConsiderUsage
// ReSharper disable NotAccessedField.Local
// ReSharper disable RedundantNameQualifier
// ReSharper disable UnusedMember.Global
// ReSharper disable UnusedVariable
// ReSharper disable RedundantUsingDirective

#endregion

namespace oracle.bi.ui.cs.fwk.common
{
    /// <summary>
    ///   A value type that is made up of an array of objects, which can be used as a 'compound' key.
    /// </summary>

    public class CompositeKey : IExternalizable
    {
        #region Instance Properties

        // instance properties

        public object[] Keys
        {
            get { return keys; }
            // The hash is cached, so every change to the keys must go through this setter or the
            // cached hash goes stale.
            set
            {
                keys = value;
                GenerateHashCode();
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves keys null for deserialization; GetHashCode returns 0 and Equals throws until Keys
        /// is set or ReadExternal runs.
        /// </summary>
        public CompositeKey()
        {
        }

        public CompositeKey(params object[] ks)
        {
            // A null array is rejected here, but null elements are allowed and are skipped when
            // hashing.
            if (ks == null)
            {
                throw new BISvsException("Null Keys for CompositeKey");
            }
            keys = ks;
            GenerateHashCode();
        }

        #endregion

        #region Explicitly Overridden Instance Methods

        // Explicitly Overridden Instance Methods

        public override int GetHashCode()
        {
            // Returns the value cached when keys were last assigned, not one computed from the
            // current array contents.
            return hashCode;
        }

        public override bool Equals(Object obj)
        {
            if (obj == this)
            {
                return true;
            }

            if ((obj is CompositeKey))
            {
                CompositeKey that = (CompositeKey) obj;
                // Equality compares the arrays element by element, while the hash XORs the
                // elements, so keys in a different order share a hash but are not equal.
                return keys.ArrayEquals(that.keys);
            }
            return false;
        }

        #endregion

        #region Other Instance Methods

        // other instance methods

        private void GenerateHashCode()
        {
            // XOR of the element hashes; for example, keys whose hashes are 5 and 3 give 6, and
            // two equal elements cancel each other out.
            int hashCode = 0;
            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i] != null)
                {
                    hashCode ^= keys[i].GetHashCode();
                }
            }
            this.hashCode = hashCode;
        }

        #endregion

        #region IExternalizable Interface Implementation

        // implementing necessary methods for compiler although order does not matter here since there is
        // only one prop in object OBIPS-195

        public virtual void ReadExternal(AMFObjectInput input)
        {
            keys = (object[]) CSSerializer.ReadObject(input);
            // The hash must be rebuilt after reading, because deserialization bypasses the Keys
            // setter.
            GenerateHashCode();
        }

        public virtual void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, keys);
        }

        #endregion

        #region Private Static Block

        // private static block

        static CompositeKey()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.common.CompositeKey",
                                               "oracle.bi.ui.cs.fwk.common.CompositeKey");
        }

        #endregion

        #region Instance Fields

        // instance fields

        private object[] keys;
        private int hashCode;

        #endregion
    }
}
