using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("BomReport.Tests")]
