using System.Runtime.CompilerServices;

// The part's tests (tests/Part002_PritaLorTests.cs, built into the Tests assembly) reach the
// internal classes the jobs rest on.
[assembly: InternalsVisibleTo("Tests")]
[assembly: InternalsVisibleTo("Host")]
