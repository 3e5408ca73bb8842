/*
 * Lists of grid items that can return their dimension names raw or as one comma-separated,
 * MDX-encoded string. A POV variant filters to items that carry a usable selection.
 */
namespace SmartQuery
{
    #region "using"
    using System.Text; 
    using System.Collections.Generic;

    using SmartQuery.Properties;
    #endregion "using"

    public class GridItems : List<GridItem>
    {
        /// <summary>
        /// The separator goes only before the second and later names, so two items give "A, B".
        /// </summary>
        public override string ToString()
        {
            string dim       = string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (GridItem gi in this)
            {
                if (sb.Length > 0)
                    sb.Append(", ");
                dim = FormatterMDX.EncodeSpecialCharacters(gi.Dimension);
                sb.Append(dim);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Unlike ToString, returns the names unencoded, in list order.
        /// </summary>
        internal string[] DimensionNames
        {
            get
            {
                int i = 0;
                string[] names = new string[this.Count];
                foreach (GridItem gi in this)
                    names[i++] = gi.Dimension;

                return names;
            }
        }
    }

    public class PovItems : GridItems
    {
        /// <summary>
        /// Builds a new list on each read. An item qualifies if it uses an attribute in the POV or
        /// has a POV member with a non-empty name.
        /// </summary>
        public List<GridItem> ApplicablePovItems
        {
            get
            {
                List<GridItem> applicableItems = new List<GridItem>();
                foreach (GridItem gi in this)
                {
                    if (gi.UseAttributeInPOV)
                        applicableItems.Add(gi);
                    else if (null != gi.PointOfViewMember && !string.IsNullOrEmpty(gi.PointOfViewMember.Name))
                        applicableItems.Add(gi);
                }
                return applicableItems;
            }
        }
    }
}
