using System.Reflection;
using System.Runtime.CompilerServices;

// The registration strings name "TelraLin, Version=1.0.0.0".
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("Tests")]
