using System.Runtime.CompilerServices;

// UciClient is internal: the add-in's host part lives in this assembly; the example and the tests stand in for it.
[assembly: InternalsVisibleTo("Example")]
[assembly: InternalsVisibleTo("Backend.Tests")]
