// Example host: stands in for the CAD host starting the connection-configuration dialog over COM
// (IAutoConnectionConfigStart). Usage: AutoConnectionHost.exe [drawing path]; the drawing's
// project database is the .mdb beside it. Prints the configurations the dialog handed back.
using System;
using AstSTEELAUTOMATIONLib;
using Autodesk.RenreDex.AutoConnectionConfig;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        IAutoConnectionConfigStart start = new AutoConnectionConfigStart();
        start.DwgFullPathName = args.Length > 0 ? args[0] : "";
        start.KernelEvent = new AstDotNetExchangeUtilities();
        start.RunDialog(0);
        foreach (string call in start.KernelEvent.Calls)
            Console.WriteLine(call);
    }
}
