// Example host: stands in for the CAD host program around the managed API (004) and the plug-in loader (005). It opens a
// document in the kernel stand-in (stubs/ApiKernel), creates a few beams, plates, a bolt pattern with its holes and a
// weld, sets an IManager, plugs in a plug-in (default: ApiPlugin.dll beside this program) and runs its commands.
using System;
using System.Collections.Generic;
using System.IO;
using ApiKernel;
using Autodesk.RenreDex.Contours;
using Autodesk.RenreDex.Arrangement;
using Autodesk.RenreDex.DocumentManagement;
using Autodesk.RenreDex.NETPlugins;
using T = Autodesk.RenreDex.CADAccess.FilerObject.eObjectType;

namespace ApiHost
{
    class Manager : IManager
    {
        public readonly List<ICommand> Commands = new List<ICommand>();

        public void RegisterCommand(ICommand cmd)
        {
            Commands.Add(cmd);
            Console.WriteLine("registered " + cmd.GroupName + "." + cmd.GlobalName + " (" + cmd.Flags + ")");
        }

        public void UnRegisterCommand(ICommand cmd)
        {
            Commands.Remove(cmd);
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            string plugin = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ApiPlugin.dll");
            Host.NewDocument("example.dwg");
            FillModel();
            EventsHandler.CommandStarted += name => Console.WriteLine("> " + name);
            EventsHandler.EraseEnvironment += (id, doc) => Console.WriteLine("  (object " + id.AsOldId() + " erased)");

            Manager manager = new Manager();
            Manipulator manipulator = new Manipulator();
            manipulator.Manager = manager;
            if (!manipulator.Plugin(plugin))
            {
                Console.WriteLine("cannot plug in " + plugin);
                return 1;
            }
            foreach (ICommand cmd in manager.Commands.ToArray())
            {
                Host.CommandStarted(cmd.GlobalName);
                manipulator.CallCommand(cmd.GlobalName);
                Host.CommandEnded(cmd.GlobalName);
            }
            manipulator.UnplugAll();
            return 0;
        }

        /// <summary>Two beams, a plate, a folded plate with a fold, a bolt pattern with its holes, a weld.</summary>
        static void FillModel()
        {
            Host.Create(T.kStraightBeam, "SysStart", new[] { 0.0, 0, 0 }, "SysEnd", new[] { 6000.0, 0, 0 }, "WeightPerMeter", 42.2, "Angle", 0.0);
            Host.Create(T.kStraightBeam, "SysStart", new[] { 0.0, 0, 3000 }, "SysEnd", new[] { 6000.0, 0, 3000 }, "WeightPerMeter", 42.2, "Angle", 0.0);
            long plate = Host.Create(T.kPlate, "Length", 400.0, "Width", 300.0, "Thickness", 20.0, "Portioning", 0.5, "SpecificGravity", 7.85e-6);
            long folded = Host.Create(T.kFoldedPlate, "Length", 800.0, "Width", 300.0, "Thickness", 10.0, "SpecificGravity", 7.85e-6);
            Host.Create(T.kPlateFold, "Parent", Host.Ref(folded), "Id", 1, "Position", new[] { 400.0, 0, 0 }, "Thickness", 10.0);
            Host.Create(T.kFinitRectScrewBoltPattern, "CountX", 2, "CountY", 2, "SpacingX", 100.0, "SpacingY", 80.0, "Length", 100.0, "Height", 80.0, "ScrewDiameter", 20.0);
            Host.Create(T.kConnectionHolePlate, "Owner", Host.Ref(plate),
                "Hole", Host.Part((int)Hole.eHoleType.kHole, "Diameter", 22.0),
                "Arranger", Host.Part((int)Arranger.eArrangerType.kRectangular, "Nx", 2, "Ny", 2, "NumberOfElements", 4));
            Host.Create(T.kWeldStraight, "Thickness", 5.0, "WeldType", 1);
        }
    }
}
