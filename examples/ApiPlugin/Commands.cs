// Example plug-in for the managed API (004): its commands list the model, thicken the plates in a transaction, try a
// beam rotation and cancel it, report the bolt patterns and erase the welds. The example host (stubs/ApiHost) loads it.
using System;
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.CADLink.Database;
using Autodesk.RenreDex.DocumentManagement;
using Autodesk.RenreDex.Modelling;
using Autodesk.RenreDex.Runtime;

[assembly: ExtensionApplication(typeof(ApiPlugin.App))]
[assembly: CommandClass(typeof(ApiPlugin.Commands))]

namespace ApiPlugin
{
    /// <summary>
    /// Loaded as the extension application through the assembly attribute. Initialize subscribes to
    /// object changes, and Terminate counts how often it has been called.
    /// </summary>
    public class App : IExtensionApplication
    {
        /// <summary>
        /// Static, so the count survives the App instance and stays readable after the plug-in is
        /// unloaded.
        /// </summary>
        public static int Terminated;

        public void Initialize()
        {
            // Prints the changed object's id as a decimal number for every ObjectChanged event
            // raised while the plug-in is loaded.
            EventsHandler.ObjectChanged += (id, doc) => Console.WriteLine("  (object " + id.AsOldId() + " changed)");
        }

        public void Terminate()
        {
            Terminated++;
        }
    }

    /// <summary>
    /// Registered through the CommandClass attribute. Each CommandMethod gives the command's global
    /// name and group.
    /// </summary>
    public class Commands
    {
        [CommandMethod("ListModel", GroupName = "Example")]
        public void ListModel()
        {
            Document doc = DocumentManager.getCurrentDocument();
            Console.WriteLine("Drawing " + doc.CurrentDatabase.getFileName());
            ObjectId[] ids;
            DatabaseManager.GetModelObjectIds(out ids);
            foreach (ObjectId id in ids)
            {
                // The using block disposes each wrapper before the next id is opened. Open can
                // give null, hence the check.
                using (FilerObject obj = DatabaseManager.Open(id))
                {
                    if (obj != null)
                        Console.WriteLine("  " + id.AsOldId().ToString("X") + " " + obj.Type());
                }
            }
        }

        /// <summary>
        /// The UsePickSet flag is set on this command; the body itself reads no selection.
        /// </summary>
        [CommandMethod("ThickenPlates", GroupName = "Example", Flags = CommandFlags.UsePickSet)]
        public void ThickenPlates()
        {
            // Every thickness change happens between start and end of one transaction.
            TransactionManager.startTransaction();
            ForEach<PlateBase>(FilerObject.eObjectType.kPlateBase, plate =>
            {
                // Adds 5 to each plate's thickness, so a 20 thick plate becomes 25. The weight
                // printed next is read after the change.
                plate.Thickness += 5;
                Console.WriteLine("  plate thickness " + plate.Thickness + ", weight " + plate.GetWeight().ToString("0.00"));
            });
            TransactionManager.endTransaction();
        }

        [CommandMethod("TryRotateBeams", GroupName = "Example")]
        public void TryRotateBeams()
        {
            TransactionManager.startTransaction();
            // Sets every beam to a quarter turn inside a transaction that is then cancelled.
            ForEach<Beam>(FilerObject.eObjectType.kBeam, beam => beam.Angle = Math.PI / 2);
            TransactionManager.cancelTransaction();
            // A second pass reopens the beams after the cancel, so its output shows what the
            // cancel left in place.
            ForEach<Beam>(FilerObject.eObjectType.kBeam, beam => Console.WriteLine("  beam angle after cancel " + beam.Angle + ", length " + beam.SysLength));
        }

        [CommandMethod("BoltReport", GroupName = "Example")]
        public void BoltReport()
        {
            ForEach<FinitRectScrewBoltPattern>(FilerObject.eObjectType.kFinitRectScrewBoltPattern, bolts =>
                Console.WriteLine("  bolts " + bolts.CountX + " x " + bolts.CountY + ", M" + bolts.ScrewDiameter + ", " + bolts.Length + " x " + bolts.Height));
            // GetType().Name prints the managed wrapper class of the arranger, which shows which
            // subclass was built for it.
            ForEach<ConnectionHolePlate>(FilerObject.eObjectType.kConnectionHolePlate, holes =>
                Console.WriteLine("  holes " + holes.Hole.Type + " d=" + holes.Hole.Diameter + " in " + holes.Arranger.GetType().Name + " of " + holes.Arranger.NumberOfElements));
        }

        [CommandMethod("EraseWelds", GroupName = "Example")]
        public void EraseWelds()
        {
            ForEach<WeldPattern>(FilerObject.eObjectType.kWeldPattern, weld =>
            {
                Console.WriteLine("  erasing weld of thickness " + weld.Thickness);
                // Erasing inside the loop is possible because ForEach collects all ids before it
                // opens any object, so the array being walked does not change.
                weld.DelFromDb();
            });
        }

        /// <summary>
        /// Opens every model object with kNormal and the requested kind, and runs the action only
        /// on wrappers of type T. Each wrapper is disposed right after its action, so the action
        /// must not keep a reference to it.
        /// </summary>
        static void ForEach<T>(FilerObject.eObjectType kind, Action<T> action) where T : FilerObject
        {
            ObjectId[] ids;
            DatabaseManager.GetModelObjectIds(out ids);
            foreach (ObjectId id in ids)
            {
                using (FilerObject obj = DatabaseManager.Open(id, FilerObject.eOpenMode.kNormal, kind))
                {
                    // The is test is also false for null, so objects that failed to open are
                    // skipped.
                    if (obj is T)
                        action((T)obj);
                }
            }
        }
    }
}
