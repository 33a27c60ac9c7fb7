/*
 * Runs the API assemblies against a fresh in-memory document through xUnit tests. Each test
 * creates objects with Host.Create, opens them through DatabaseManager by id, changes them through
 * the typed wrappers, and then checks the stored values back through Host or a second Open. The
 * constructor starts a new document before every test, so ids and object counts begin from the
 * same state each time. Open and Ids turn plain numeric ids into ObjectId values and back, so
 * results can be compared with what Host.Create returns.
 */
using System.Collections.Generic;
using System.Linq;
using ApiKernel;
using Autodesk.RenreDex.Application;
using Autodesk.RenreDex.Arrangement;
using Autodesk.RenreDex.BuildingStructure;
using Autodesk.RenreDex.CADAccess;
using Autodesk.RenreDex.CADLink.Database;
using Autodesk.RenreDex.Contours;
using Autodesk.RenreDex.DocumentManagement;
using Autodesk.RenreDex.Geometry;
using Autodesk.RenreDex.Modelling;
using Autodesk.RenreDex.NETPlugins;
using Autodesk.RenreDex.Runtime;
using Xunit;
using T = Autodesk.RenreDex.CADAccess.FilerObject.eObjectType;

// The kernel stand-in holds one current document: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Api.Tests
{
    /// <summary>
    /// Tests share static state through Host, DocumentManager and EventsHandler. Handlers that are
    /// added must be removed again, as the try/finally blocks here do.
    /// </summary>
    public class ApiTests
    {
        /// <summary>
        /// Records commands in a list, so a test can check what a plugin registers and unregisters.
        /// </summary>
        class Manager : IManager
        {
            public readonly List<ICommand> Commands = new List<ICommand>();
            public void RegisterCommand(ICommand cmd) { Commands.Add(cmd); }
            public void UnRegisterCommand(ICommand cmd) { Commands.Remove(cmd); }
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts on a fresh "test.dwg"
        /// document.
        /// </summary>
        public ApiTests()
        {
            Host.NewDocument("test.dwg");
        }

        /// <summary>
        /// With kUnknown as the kind, any object type opens. A kind that the object does not match
        /// gives null, as EnumeratesWithClassFilterAndOpensByIdAndHandle checks.
        /// </summary>
        static FilerObject Open(long id, T kind = T.kUnknown)
        {
            ObjectId oid = new ObjectId();
            // Writes the numeric id straight into the memory that the ObjectId's Native pointer
            // refers to. This needs an unsafe context and assumes room for eight bytes.
            unsafe { *(long*)oid.Native = id; }
            return DatabaseManager.Open(oid, FilerObject.eOpenMode.kNormal, kind);
        }

        /// <summary>
        /// A null filter lists every object in the model, as ErasedObjectNoLongerEnumerates uses.
        /// </summary>
        static long[] Ids(ClassTypeFilter filter)
        {
            ObjectId[] ids;
            DatabaseManager.GetModelObjectIds(out ids, filter);
            return ids.Select(i => i.AsOldId().ToInt64()).ToArray();
        }

        [Fact]
        public void PluginRegistersRunsAndUnplugsItsCommands()
        {
            // Trailing name/value pairs set initial properties, so this plate starts at thickness
            // 20.
            long plate = Host.Create(T.kPlate, "Thickness", 20.0);
            Manager manager = new Manager();
            Manipulator manipulator = new Manipulator { Manager = manager };
            // Terminated is a static counter, so the test compares against a baseline rather than
            // against zero.
            int terminated = ApiPlugin.App.Terminated;

            Assert.True(manipulator.Plugin(typeof(ApiPlugin.App).Assembly.Location));
            ICommand thicken = manager.Commands.Single(c => c.GlobalName == "ThickenPlates");
            // The plugin assembly registers five commands in all. ThickenPlates is the one run
            // here.
            Assert.Equal(5, manager.Commands.Count);
            Assert.Equal("Example", thicken.GroupName);
            Assert.Equal(CommandFlags.UsePickSet, thicken.Flags);
            Assert.Equal(typeof(ApiPlugin.Commands), thicken.OwnerClass);

            // The lookup ignores letter case. Running the command raises the thickness by 5, from
            // 20 to 25.
            manipulator.CallCommand("thickenPLATES");
            Assert.Equal(25.0, Host.Value(plate, "Thickness"));

            manipulator.UnRegisterCommands(typeof(ApiPlugin.App).Assembly);
            Assert.Empty(manager.Commands);
            // Once the commands are unregistered, calling the name does nothing, and the thickness
            // stays at 25.
            manipulator.CallCommand("ThickenPlates");
            Assert.Equal(25.0, Host.Value(plate, "Thickness"));
            manipulator.UnplugAll();
            // UnplugAll terminates the plugin exactly once, so the counter rises by one.
            Assert.Equal(terminated + 1, ApiPlugin.App.Terminated);
        }

        [Fact]
        public void CurrentDocumentLocksMarksUndoAndRaisesEvents()
        {
            using (Document doc = DocumentManager.getCurrentDocument())
            using (OpenDatabase db = doc.CurrentDatabase)
            using (OpenDatabase current = CADDocumentManager.GetCurrentDatabase())
            {
                Assert.Equal("test.dwg", db.getFileName());
                Assert.Equal("test.dwg", current.getFileName());
                // Two wrappers fetched separately compare equal with ==, so identity rests on the
                // underlying document and not on the wrapper instance.
                Assert.True(doc == DocumentManager.getCurrentDocument());
            }
            Assert.True(DocumentManager.lockCurrentDocument());
            Assert.True(Host.IsLocked);
            Assert.True(DocumentManager.unlockCurrentDocument());
            // The first unlock releases the lock. The second unlock finds nothing locked and
            // returns false.
            Assert.False(DocumentManager.unlockCurrentDocument());
            DocumentManager.markUndo();
            Assert.Equal(1, Host.UndoMarks);

            // Events arrive in order. Create raises "appended", and setting Angle and disposing
            // raises "changed". No change event comes from the read-only second open.
            var seen = new List<string>();
            ObjectAppendedHandler appended = (id, d) => seen.Add("appended " + id.AsOldId());
            ObjectChangedHandler changed = (id, d) => seen.Add("changed " + id.AsOldId());
            CommandStartedHandler started = name => seen.Add("started " + name);
            EventsHandler.ObjectAppended += appended;
            EventsHandler.ObjectChanged += changed;
            EventsHandler.CommandStarted += started;
            try
            {
                long beam = Host.Create(T.kStraightBeam);
                using (Beam b = (Beam)Open(beam)) b.Angle = 1;
                using (Beam b = (Beam)Open(beam)) Assert.Equal(1, b.Angle);
                Host.CommandStarted("ListModel");
                Assert.Equal(new[] { "appended " + beam, "changed " + beam, "started ListModel" }, seen);
            }
            finally
            {
                EventsHandler.ObjectAppended -= appended;
                EventsHandler.ObjectChanged -= changed;
                EventsHandler.CommandStarted -= started;
            }

            // After the document closes, getCurrentDocument still returns a wrapper, but its
            // database is null, and locking fails.
            Host.CloseDocument();
            Assert.Null(DocumentManager.getCurrentDocument().CurrentDatabase);
            Assert.False(DocumentManager.lockCurrentDocument());
        }

        [Fact]
        public void EndKeepsAndCancelRestoresChangesErasuresAndNewObjects()
        {
            // Flow traced: 10 becomes 12 inside a transaction, and endTransaction keeps 12.
            long plate = Host.Create(T.kPlate, "Thickness", 10.0);
            Assert.True(TransactionManager.startTransaction());
            using (Plate p = (Plate)Open(plate)) p.Thickness = 12;
            Assert.True(TransactionManager.endTransaction());
            Assert.Equal(12.0, Host.Value(plate, "Thickness"));

            // The second transaction changes the plate to 30, erases it, and creates a new object.
            // Cancelling undoes all three: the plate is back at 12, and the added object no longer
            // exists.
            TransactionManager.startTransaction();
            using (Plate p = (Plate)Open(plate)) { p.Thickness = 30; p.DelFromDb(); }
            long added = Host.Create(T.kBeamShortening);
            Assert.True(TransactionManager.cancelTransaction());
            Assert.Equal(12.0, Host.Value(plate, "Thickness"));
            Assert.False(Host.Exists(added));
            // No transaction is open any more, so a second cancel returns false.
            Assert.False(TransactionManager.cancelTransaction());
        }

        [Fact]
        public void EnumeratesWithClassFilterAndOpensByIdAndHandle()
        {
            // Three objects are created, but after Reset the filter lists four ids, so the fresh
            // document already holds one object.
            long beam = Host.Create(T.kStraightBeam), bent = Host.Create(T.kBentBeam), plate = Host.Create(T.kPlate);
            using (ClassTypeFilter filter = Host.NewClassTypeFilter())
            {
                filter.RejectAllFirst();
                filter.AppendAcceptedBaseClass(T.kBeam);
                // RejectAllFirst followed by an accepted base class kBeam lets through both the
                // straight beam and the bent beam, and nothing else.
                Assert.Equal(new[] { beam, bent }, Ids(filter));
                // an exact class listed outweighs a base class listed
                filter.AppendRejectedClass(T.kBentBeam);
                Assert.Equal(new[] { beam }, Ids(filter));
                // Filter returns kUnknown for a class it rejects. Here kPlate is rejected by the
                // RejectAllFirst default.
                Assert.Equal(T.kUnknown, filter.Filter(T.kPlate));
                filter.Reset();
                Assert.Equal(4, Ids(filter).Length);
            }
            // A null filter on the iterator counts the same four objects.
            using (DatabaseIterator it = Host.NewDatabaseIterator(null))
                Assert.Equal(4, it.NumberOfObjects);

            using (FilerObject obj = Open(beam))
            {
                Assert.IsType<StraightBeam>(obj);
                Assert.Equal(T.kStraightBeam, obj.Type());
                Assert.True(obj.IsKindOf(T.kBeam) && obj.IsKindOf(T.kAtomicElem) && obj.IsKindOf(T.kFilerObject));
                Assert.False(obj.IsKindOf(T.kPlate));
                using (FilerObject again = Open(beam)) Assert.True(obj == again);
            }
            Assert.Null(Open(plate, T.kBeam));
            Assert.IsType<BentBeam>(Open(bent, T.kBentBeamBase));

            // The handle string is the id in hexadecimal. A handle with no object behind it, or an
            // unknown representation name, resolves to null.
            object resolved = new Resolver().getEntity("AstPlateRepr", plate.ToString("X"));
            Assert.IsType<Plate>(resolved);
            Assert.Null(new Resolver().getEntity("AstPlateRepr", "FFFF"));
            Assert.Null(new Resolver().getEntity("AstNoSuchRepr", plate.ToString("X")));
            Assert.False(Host.IsLocked);
        }

        [Fact]
        public void BeamsPlatesAndFolds()
        {
            // The system line runs from (0,0,0) to (6000,0,0) at 10 weight per metre.
            long beam = Host.Create(T.kStraightBeam, "SysStart", new[] { 0.0, 0, 0 }, "SysEnd", new[] { 6000.0, 0, 0 }, "WeightPerMeter", 10.0);
            using (Beam b = (Beam)Open(beam))
            {
                b.Angle = 0.5;
                b.RefAxis = Beam.eRefAxis.kUpperLeft;
                b.CrossSectionMirrored = true;
                Assert.Equal(6000, b.SysLength);
                Assert.True(b.SetSysEnd(new Point3d(3000, 0, 0)));
                Assert.Equal(3000, b.SysLength);
                // Moving the end to x=3000 halves the length to 3000. At 10 per metre, 3000 mm
                // gives a weight of 30.
                Assert.Equal(30, b.GetWeight(0));
            }
            // A fresh Open reads back angle, reference axis and mirroring, so the setters wrote
            // through to the stored object when the first wrapper was disposed.
            using (Beam b = (Beam)Open(beam))
                Assert.True(b.Angle == 0.5 && b.RefAxis == Beam.eRefAxis.kUpperLeft && b.CrossSectionMirrored);

            long plate = Host.Create(T.kPlate, "SpecificGravity", 2.0);
            using (Plate p = (Plate)Open(plate))
            {
                p.Thickness = 10;
                p.Portioning = 0.5;
                // Example: a 400 x 300 plate shrunk by 50 on each side becomes 300 x 200, an area
                // of 60000.
                p.SetLengthAndWidth(400, 300, 0);
                Assert.True(p.ShrinkBy(50));
                Assert.Equal(300 * 200, p.GetArea());
                // Thickness 10 at portioning 0.5 puts half the plate below its plane, so the lower
                // face sits at -5.
                Assert.Equal(-5, p.LowerZPos);
                // Weight is area times thickness times specific gravity: 60000 x 10 x 2.0 =
                // 1,200,000.
                Assert.Equal(300 * 200 * 10 * 2.0, p.GetWeight());
                // Shrinking the now 200-wide plate by 200 on each side would leave no width, so
                // the call returns false.
                Assert.False(p.ShrinkBy(200));
            }

            // The fold gets id 7 and lies at x=10. Both the id and a nearby point are used to look
            // it up.
            long folded = Host.Create(T.kFoldedPlate), fold = Host.Create(T.kPlateFold, "Id", 7, "Position", new[] { 10.0, 0, 0 });
            using (FoldedPlate fp = (FoldedPlate)Open(folded))
            using (PlateFold pf = (PlateFold)Open(fold))
            {
                fp.AddFold(pf);
                fp.MainFold = pf;
                Assert.Equal(7, fp.MainFoldId);
                Assert.True(fp.GetFold(7) == pf);
                // A point one unit from the fold's position still finds the fold.
                Assert.True(fp.GetFold(new Point3d(9, 0, 0)) == pf);
                Assert.True(pf.Parent == fp);
                fp.RemoveFold(pf);
                // After removal, lookup by id still returns a wrapper, but one with no native
                // object behind it.
                unsafe { Assert.True(fp.GetFold(7).GetFilerObject() == null); }
            }
        }

        [Fact]
        public void FeaturesBelongToTheirPartAndKeepTheirValues()
        {
            long plate = Host.Create(T.kPlate), beam = Host.Create(T.kStraightBeam);
            // The "Owner" property ties a feature to its part, which is what GetPlate, GetOwner
            // and GetBeam read back.
            long contour = Host.Create(T.kPlateFeatContour, "Owner", Host.Ref(plate));
            long shortening = Host.Create(T.kBeamShortening, "Owner", Host.Ref(beam));
            long preparation = Host.Create(T.kPlateFeatWeldPreparation, "Owner", Host.Ref(plate));
            using (PlateFeatContour c = (PlateFeatContour)Open(contour))
            {
                c.Radius = 15;
                c.ContourType = FilerObject.eContourTypes.CIRCLE;
                c.UseGap = true;
                Assert.True(c.GetPlate() == Open(plate));
                Assert.True(c.GetOwner() == Open(plate));
            }
            using (PlateFeatContour c = (PlateFeatContour)Open(contour))
                Assert.True(c.Radius == 15 && c.UseGap);
            using (FilerObject w = Open(preparation))
                Assert.True(w.GetType() == typeof(PlateFeatWeldPreparation) && ((PlateFeatWeldPreparation)w).GetPlate() == Open(plate));
            using (BeamShortening s = (BeamShortening)Open(shortening))
            {
                s.AngleOnY = 0.25;
                Assert.Equal(0.25, s.AngleOnY);
                Assert.True(s.GetBeam() == Open(beam));
            }
            using (Plate p = (Plate)Open(plate))
            {
                // Only the contour and the weld preparation belong to the plate, so it counts two
                // features. The shortening belongs to the beam.
                Assert.Equal(2, p.NumFeatures());
                p.DelAllFeatures();
                Assert.Equal(0, p.NumFeatures());
            }
        }

        [Fact]
        public void BoltAndAnchorPatternsArrangersAndHoles()
        {
            long bolts = Host.Create(T.kInfinitMidScrewBoltPattern);
            using (CountableScrewBoltPattern b = (CountableScrewBoltPattern)Open(bolts))
            {
                b.CountX = 3;
                b.SpacingX = 70;
                b.ScrewDiameter = 20;
                // Three bolts spaced 70 apart span (3 - 1) x 70 = 140.
                Assert.Equal(140, b.Length);
                Assert.Equal(20, b.ScrewDiameter);
            }
            long anchors = Host.Create(T.kAnchorPattern);
            using (AnchorPattern a = (AnchorPattern)Open(anchors))
            {
                a.NumberOnX = 2;
                a.SetArrangerLength(250);
                Assert.True(a.NumberOnX == 2 && a.Length == 250);
            }

            // Host.Part builds a nested hole or arranger from a type code plus name/value pairs.
            long holes = Host.Create(T.kConnectionHolePlate,
                "Hole", Host.Part((int)Hole.eHoleType.kSlottedHole, "Diameter", 22.0),
                "Arranger", Host.Part((int)Arranger.eArrangerType.kCircle, "NumberOfElements", 4));
            using (ConnectionHolePlate c = (ConnectionHolePlate)Open(holes))
            {
                // The Hole getter returns a separate object. Editing the slot length only reaches
                // the part once the hole is assigned back.
                SlottedHole hole = Assert.IsType<SlottedHole>(c.Hole);
                hole.SlotLength = 30;
                c.Hole = hole;
                Assert.Equal(30, ((SlottedHole)c.Hole).SlotLength);
                Assert.Equal(22, c.Hole.Diameter);

                CircleArranger arranger = Assert.IsType<CircleArranger>(c.Arranger);
                Assert.True(arranger.IsSameWith(arranger.GetCopy()));
                arranger.NumberOfElements = 6;
                // Changing the copy does not alter the part's arranger until it is assigned back
                // on the next line.
                Assert.False(arranger.IsSameWith(c.Arranger));
                c.Arranger = arranger;
                Assert.Equal(6, c.Arranger.NumberOfElements);
            }
        }

        [Fact]
        public void WeldsAndSpecialParts()
        {
            long weld = Host.Create(T.kWeldStraight);
            using (WeldPattern w = (WeldPattern)Open(weld))
            {
                w.SetSeamThickness(WeldPattern.eSeamPosition.kUpper, 4);
                w.SetSeamThickness(WeldPattern.eSeamPosition.kLower, 6);
                w.IsClosed = true;
                w.Thickness = 5;
            }
            // A second Open reads back every weld value set above, so they were stored on dispose.
            using (WeldPattern w = (WeldPattern)Open(weld))
                Assert.True(w.GetSeamThickness(WeldPattern.eSeamPosition.kUpper) == 4 && w.GetSeamThickness(WeldPattern.eSeamPosition.kLower) == 6
                            && w.IsClosed && w.Thickness == 5);

            long part = Host.Create(T.kSpecialPart, "Length", 120.0);
            using (SpecialPart s = (SpecialPart)Open(part))
            {
                s.Weight = 3.5;
                s.Scale = 2;
                // The initial Length of 120 from creation stays beside the weight and scale set
                // here.
                Assert.True(s.Weight == 3.5 && s.Scale == 2 && s.Length == 120);
            }
        }

        [Fact]
        public void ErasedObjectNoLongerEnumerates()
        {
            long plate = Host.Create(T.kPlate), beam = Host.Create(T.kStraightBeam);
            long erased = 0;
            // The handler records the id that the erase event passes, and the test compares it
            // with the plate's id.
            EraseEnvironmentHandler handler = (id, doc) => erased = id.AsOldId().ToInt64();
            EventsHandler.EraseEnvironment += handler;
            using (FilerObject p = Open(plate)) p.DelFromDb();
            EventsHandler.EraseEnvironment -= handler;

            Assert.Equal(plate, erased);
            Assert.DoesNotContain(plate, Ids(null));
            Assert.Contains(beam, Ids(null));
            Assert.Null(Open(plate));
            // Opening objects through Ids and the erase path leaves no open handle on the beam.
            Assert.Equal(0, Host.OpenCount(beam));
        }

        [Fact]
        public void BuildingStructureWorkingPlaneAndProjectData()
        {
            // The building structure manager is its own object in the document, with an id that
            // the document reports.
            long beam = Host.Create(T.kStraightBeam), plane = Host.Create(T.kWorkingPlane);
            using (BuildingStructureManager bsm = BuildingStructureManager.getBuildingStructureManager())
            using (Document doc = DocumentManager.getCurrentDocument())
            using (OpenDatabase db = doc.CurrentDatabase)
            using (FilerObject b = Open(beam))
            {
                Assert.Equal(T.kBuildingStructureManager, bsm.Type());
                Assert.Equal(Host.BuildingStructureManagerId, doc.getBuildingManagerObjectIdAsOldId());
                BuildingStructureManager.LinkObject((Autodesk.RenreDex.ConstructionTypes.ConstructionElement)b, db);
                // Linking records the beam with the kernel's building structure.
                Assert.Equal(new[] { beam }, Host.LinkedObjects());
                unsafe { Assert.True(ProjectDataManager.GetProjectData(db).GetNative() != null); }
            }
            using (WorkingPlane wp = (WorkingPlane)Open(plane))
            {
                wp.SetWorkingPlaneLinkBehavior(2);
                Assert.Equal(2, wp.WorkingPlaneLinkBehavior());
                Assert.True(wp.IsKindOf(T.kBuildingStructureItem));
            }
            Assert.False(Host.IsLocked);
        }

        [Fact]
        public void ArcsEndsPolygonsSawingAndQuantitiesComeFromTheKernel()
        {
            // Three straight beams are created, two of them with position number B1, so the model
            // quantity for B1 is 2.
            long bent = Host.Create(T.kBentBeam), wall = Host.Create(T.kWall), beam = Host.Create(T.kStraightBeam, "SinglePartPositionNumber", "B1");
            Host.Create(T.kStraightBeam, "SinglePartPositionNumber", "B1");
            Host.Create(T.kStraightBeam, "SinglePartPositionNumber", "B2");
            long vertex = Host.Create(T.kPlateFeatVertFillet, "Polygon", new List<double[]> { new[] { 0.0, 0, 0 }, new[] { 10.0, 0, 0 }, new[] { 0.0, 10, 0 } });
            using (BentBeam b = (BentBeam)Open(bent))
            {
                b.SetSystemline(new Point3d(0, 0, 0), new Point3d(1000, 1000, 0), new Point3d(2000, 0, 0));
                CircArc3d arc;
                b.Get3dPhysicalArc(out arc);
                // Example: the arc through (0,0,0), (1000,1000,0) and (2000,0,0) has its centre at
                // (1000,0,0) and a radius of 1000. Both checks allow six decimal places.
                Assert.Equal(1000, arc.Radius, 6);
                Assert.Equal(0, arc.Center.DistanceTo(new Point3d(1000, 0, 0)), 6);
            }
            using (Wall w = (Wall)Open(wall))
            {
                w.SetLinearEnds(new Point3d(1, 2, 3), new Point3d(4, 5, 6));
                Point3d start, end;
                w.GetLinearEnds(out start, out end);
                Assert.Equal(0, start.DistanceTo(new Point3d(1, 2, 3)) + end.DistanceTo(new Point3d(4, 5, 6)));
            }
            using (PlateFeatVertFillet v = (PlateFeatVertFillet)Open(vertex))
            {
                Polyline3d polygon;
                Assert.True(v.GetPolygon(out polygon));
                Assert.Equal(3, polygon.GetVertexCount());
            }
            using (Beam b = (Beam)Open(beam))
            {
                Assert.Equal(2, b.GetQuantityInModel(Autodesk.RenreDex.ConstructionTypes.AtomicElement.eSingpartState.kOnlySingleParts,
                    Autodesk.RenreDex.ConstructionTypes.AtomicElement.eAssemblyLocation.kInShop));
                double l, fs, ws, fe, we;
                // A beam with no saw data returns -1.
                Assert.Equal(-1, b.GetSawInformation(out l, out fs, out ws, out fe, out we));
            }
        }
    }
}
