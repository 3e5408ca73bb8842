/*
 * Maps a dimension name to its user-defined attribute names.
 */
namespace SmartQuery
{
    using System.Collections.Generic;

    public class UDATable : Dictionary<string, string[]>
    {
    }
}
