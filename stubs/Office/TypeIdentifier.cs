// Stand-in for the Office object model for this build: the parts' embedded declarations of Office
// types carry [TypeIdentifier], which marks a local copy of a type whose home is an Office type
// library (the compiler then hides it from other assemblies). Built here once as the types
// themselves, their [TypeIdentifier] binds to this attribute of the same name, which marks nothing.
using System;

namespace Microsoft.Office.Core
{
    internal sealed class TypeIdentifierAttribute : Attribute
    {
        public TypeIdentifierAttribute()
        {
        }

        public TypeIdentifierAttribute(string scope, string identifier)
        {
        }
    }
}

namespace Microsoft.Office.Interop.Excel
{
    internal sealed class TypeIdentifierAttribute : Attribute
    {
        public TypeIdentifierAttribute()
        {
        }

        public TypeIdentifierAttribute(string scope, string identifier)
        {
        }
    }
}

namespace Microsoft.Office.Interop.Word
{
    internal sealed class TypeIdentifierAttribute : Attribute
    {
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    internal sealed class TypeIdentifierAttribute : Attribute
    {
    }
}
