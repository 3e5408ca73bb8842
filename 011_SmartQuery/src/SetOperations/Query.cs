using System;
using System.Windows.Forms;
using Oracle.SmartView.Interop.SVRC;
using System.Diagnostics.CodeAnalysis;

namespace SetOperations
{
    /// <summary>
    /// Set operation
    /// </summary>
    public enum SetOperation
    {
        Intersection,
        Complement,
        [System.Xml.Serialization.XmlIgnore]
        Union = Intersection
    }
}

namespace SmartQuery
{
    /// <summary>
    /// Relational operator
    /// </summary>
    public enum RelationalOperator
    {
        EQ, NE, LT, GT, LE, GE
    };

    /// <summary>
    /// Logical operator
    /// </summary>
    public enum LogicalOperator
    {
        AND, OR
    };

    /// <summary>
    /// Attribute string matching type
    /// </summary>
    public enum StringMatchType
    {
        Contains,
        BeginsWith,
        EndsWith,
        MatchWord
    }

    /// <summary>
    /// Type of Filter
    /// </summary>
    public enum FilterValueType
    {
        DATA,
        MEMBERS,
        ATTRIBUTE,
        UDA,
        [System.Xml.Serialization.XmlIgnore]
        NUMBER = DATA
    }

    /// <summary>
    /// Sorting type
    /// </summary>
    public enum SortingType
    {
        Member, Value, Hierarchy
    }

    /// <summary>
    /// Top/Bottom type
    /// </summary>
    public enum TopBottomType
    {
        Count, Percent, Sum
    }

    /// <summary>
    /// Passing null for itemInsertBefore has no meaning defined here, so implementers must decide
    /// how to handle it.
    /// </summary>
    public delegate void MoveItemCallback( TreeNode itemToMove, TreeNode itemInsertBefore );
}
