// The host and the tests drive the engine stand-in's frame loop and look at its objects.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Host")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]
