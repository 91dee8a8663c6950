// The tests call the start's internal StartupArgs and Program as Main would.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
