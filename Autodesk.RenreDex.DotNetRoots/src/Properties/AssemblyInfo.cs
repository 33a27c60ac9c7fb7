using System.Runtime.CompilerServices;

// 008 (AutoConnectionConfig) creates its tables with the SQL statements of Properties.Settings.
[assembly: InternalsVisibleTo("Autodesk.RenreDex.AutoConnectionConfig")]
