// Stand-in for the CAD host's native kernel behind the managed API (004); it replaces the host's kernel library.
// Compiled into the 004 assembly (the API calls its entry points as C++/CLI did). It holds the model objects in memory,
// each native object as a dictionary of named values that the entry points read and write; it opens and closes
// objects, runs transactions (cancel restores the values), erases, filters by class, keeps the current document and
// raises the document events through the API's forwarders in Module1. The host fills the model through ApiKernel.Host.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Autodesk.RenreDex.DocumentManagement;
using ObjectType = Autodesk.RenreDex.CADAccess.FilerObject.eObjectType;

namespace ApiKernel
{
    /// <summary>
    /// A native object of the kernel: its class, its id (0 outside the model), its values by property name.
    /// </summary>
    public sealed class NativeObject
    {
        public readonly IntPtr Ptr = Marshal.AllocHGlobal(16);
        public readonly ObjectType Type;
        public readonly long Id;
        public Dictionary<string, object> Values = new Dictionary<string, object>();
        public bool Erased;
        public int OpenCount;
        internal bool Changed;

        internal NativeObject(ObjectType type, long id)
        {
            Type = type;
            Id = id;
            Kernel.Objects[Ptr] = this;
        }
    }

    /// <summary>
    /// The kernel state and the helpers the entry points use.
    /// </summary>
    internal static unsafe class Kernel
    {
        internal static readonly Dictionary<IntPtr, NativeObject> Objects = new Dictionary<IntPtr, NativeObject>();
        internal static readonly List<NativeObject> Model = new List<NativeObject>();
        internal static readonly Stack<KeyValuePair<int, List<KeyValuePair<NativeObject, Dictionary<string, object>>>>> Transactions =
            new Stack<KeyValuePair<int, List<KeyValuePair<NativeObject, Dictionary<string, object>>>>>();
        internal static NativeObject Document, Database, ProjectData, BuildingManager;
        internal static List<long> Selection = new List<long>();
        internal static int LockCount, UndoMarks;
        internal static bool Saved, NumberingUpToDate;
        static readonly Handler* handler = (Handler*)Marshal.AllocHGlobal(8);

        /// <summary>Each class with its base class, so IsKindOf and base-class filters can walk up the tree.</summary>
        static readonly Dictionary<ObjectType, ObjectType> Parent = new Dictionary<ObjectType, ObjectType>();

        static Kernel()
        {
            int[] pairs = { 2, 1, 3, 2, 4, 3, 5, 3, 6, 2, 16, 5, 18, 6, 19, 18, 90, 1, 750, 4, 200, 750, 203, 200, 206, 5, 213, 5,
                255, 200, 214, 255, 223, 255, 215, 203, 216, 200, 217, 216, 225, 216, 218, 200, 220, 200, 221, 200, 226, 5,
                250, 750, 300, 250, 312, 300, 314, 300, 315, 300, 335, 250, 336, 250, 301, 5, 302, 301, 304, 302, 306, 302,
                305, 301, 307, 301, 308, 307, 310, 308, 316, 301, 400, 4, 401, 400, 402, 401, 403, 401, 404, 403, 405, 403,
                406, 403, 407, 401, 800, 4, 801, 800, 803, 800, 1000, 16, 1001, 1000, 1002, 1000, 1070, 4, 1100, 4,
                1402, 2, 1403, 2, 1406, 2, 1411, 2, 1404, 2, 1405, 1404, 1407, 1404, 1408, 1404, 1409, 1404, 1410, 1404 };
            for (int i = 0; i < pairs.Length; i += 2)
                Parent[(ObjectType)pairs[i]] = (ObjectType)pairs[i + 1];
        }

        internal static bool IsKindOf(ObjectType type, ObjectType kind)
        {
            for (ObjectType t = type; ; t = Parent[t])
            {
                if (t == kind) return true;
                if (!Parent.ContainsKey(t)) return false;
            }
        }

        internal static NativeObject Of(void* p)
        {
            NativeObject o;
            return p != null && Objects.TryGetValue((IntPtr)p, out o) ? o : null;
        }

        internal static NativeObject ById(long id)
        {
            return Model.Find(o => o.Id == id && !o.Erased);
        }

        internal static R Get<R>(void* p, string name)
        {
            NativeObject o = Of(p);
            object v;
            if (o == null || !o.Values.TryGetValue(name, out v) || v == null) return default(R);
            return v is R ? (R)v : (R)Convert.ChangeType(v, typeof(R));
        }

        internal static void Set(void* p, string name, object v)
        {
            NativeObject o = Of(p);
            if (o == null) return;
            o.Values[name] = v is Enum ? Convert.ToInt32(v) : v;
            Touch(o);
        }

        internal static void Touch(NativeObject o)
        {
            o.Changed = true;
            Saved = NumberingUpToDate = false;
        }

        /// <summary>A referenced model object, opened for the wrapper that will close it.</summary>
        internal static void* Ref(void* p, string name)
        {
            return Open(Get<NativeObject>(p, name));
        }

        internal static void* Open(NativeObject o)
        {
            if (o == null || o.Erased) return null;
            o.OpenCount++;
            return (void*)o.Ptr;
        }

        internal static NativeObject Obj(void* p)
        {
            return Of(p);
        }

        /// <summary>Sub-objects (holes, arrangers) are handed out and taken in as copies the caller owns.</summary>
        internal static NativeObject Clone(NativeObject o)
        {
            if (o == null) return null;
            NativeObject c = new NativeObject(o.Type, 0);
            c.Values = new Dictionary<string, object>(o.Values);
            return c;
        }

        internal static void* Copy(void* p, string name)
        {
            NativeObject c = Clone(Get<NativeObject>(p, name));
            return c == null ? null : (void*)c.Ptr;
        }

        internal static void Free(void* p)
        {
            if (Objects.Remove((IntPtr)p)) Marshal.FreeHGlobal((IntPtr)p);
        }

        internal static bool Same(void* a, void* b)
        {
            NativeObject x = Of(a), y = Of(b);
            if (x == null || y == null || x.Type != y.Type || x.Values.Count != y.Values.Count) return false;
            foreach (KeyValuePair<string, object> kv in x.Values)
            {
                object v;
                if (!y.Values.TryGetValue(kv.Key, out v) || !Equals(Convert.ToString(kv.Value), Convert.ToString(v))) return false;
            }
            return true;
        }

        internal static bool SameParts(void* a, void* b, string name)
        {
            NativeObject x = Get<NativeObject>(a, name), y = Get<NativeObject>(b, name);
            return x == null ? y == null : y != null && Same((void*)x.Ptr, (void*)y.Ptr);
        }

        internal static void Assign(void* to, void* from)
        {
            NativeObject t = Of(to), f = Of(from);
            if (t != null && f != null) t.Values = new Dictionary<string, object>(f.Values);
        }

        /// <summary>A point is kept as its three coordinates, read from the geometry stand-in's native point.</summary>
        internal static double[] Pt(AstGeomPoint3d* q)
        {
            double* d = (double*)q;
            return q == null ? null : new[] { d[0], d[1], d[2] };
        }

        internal static double Distance(double[] a, double[] b)
        {
            return Math.Sqrt((a[0] - b[0]) * (a[0] - b[0]) + (a[1] - b[1]) * (a[1] - b[1]) + (a[2] - b[2]) * (a[2] - b[2]));
        }

        /// <summary>Other geometry (vectors, matrices, planes, polylines) is kept as a copy of its native bytes.</summary>
        internal static byte[] Geo<G>(G* q) where G : unmanaged
        {
            if (q == null) return null;
            byte[] b = new byte[sizeof(G)];
            Marshal.Copy((IntPtr)q, b, 0, b.Length);
            return b;
        }

        internal static NativeObject Create(ObjectType type, bool inModel)
        {
            NativeObject o = new NativeObject(type, inModel ? Model.Count + 1 : 0);
            if (inModel) Model.Add(o);
            return o;
        }

        internal static void Add(void* p, string name, object v)
        {
            List<int> list = Get<List<int>>(p, name);
            if (list == null) Set(p, name, list = new List<int>());
            list.Add(Convert.ToInt32(v));
        }

        /// <summary>
        /// A class filter: an exact class listed wins over a base class listed; otherwise the default (accept or reject all first).
        /// </summary>
        internal static bool Accepts(NativeObject filter, ObjectType type)
        {
            object v;
            Func<string, List<int>> list = key => filter.Values.TryGetValue(key, out v) ? (List<int>)v : new List<int>();
            Func<string, bool> exact = key => list(key).Contains((int)type);
            Func<string, bool> kind = key => list(key).Exists(t => IsKindOf(type, (ObjectType)t));
            if (exact("AcceptedClasses")) return true;
            if (exact("RejectedClasses")) return false;
            if (kind("AcceptedBaseClasses")) return true;
            if (kind("RejectedBaseClasses")) return false;
            return filter.Values.TryGetValue("Accept", out v) && (bool)v;
        }

        internal static IEnumerable<NativeObject> Owned(void* owner, string key)
        {
            NativeObject o = Of(owner);
            return Model.FindAll(x => !x.Erased && x.Values.ContainsKey(key) && x.Values[key] == o);
        }

        // Transactions: start keeps a copy of every object's values and of the model size; cancel puts them back.
        internal static int StartTransaction()
        {
            var copy = new List<KeyValuePair<NativeObject, Dictionary<string, object>>>();
            foreach (NativeObject o in Objects.Values)
            {
                var values = new Dictionary<string, object>(o.Values);
                values["\0erased"] = o.Erased;
                copy.Add(new KeyValuePair<NativeObject, Dictionary<string, object>>(o, values));
            }
            Transactions.Push(new KeyValuePair<int, List<KeyValuePair<NativeObject, Dictionary<string, object>>>>(Model.Count, copy));
            return 1;
        }

        internal static int EndTransaction()
        {
            if (Transactions.Count == 0) return 0;
            Transactions.Pop();
            return 1;
        }

        internal static int CancelTransaction()
        {
            if (Transactions.Count == 0) return 0;
            var t = Transactions.Pop();
            foreach (var kv in t.Value)
            {
                kv.Key.Erased = (bool)kv.Value["\0erased"];
                kv.Value.Remove("\0erased");
                kv.Key.Values = kv.Value;
            }
            for (int i = t.Key; i < Model.Count; i++) Model[i].Erased = true;
            return 1;
        }

        // Document events, raised through the API's native-to-managed forwarders.
        internal static void RaiseObjectEvent(int kind, NativeObject o)
        {
            long id = o.Id;
            ASAPI.Document* doc = Document == null ? null : (ASAPI.Document*)Document.Ptr;
            if (kind == 0) Module1.ForwardObjectAppended(handler, (GcDbObjectId*)&id, doc);
            else if (kind == 1) Module1.ForwardObjectChanged(handler, (GcDbObjectId*)&id, doc);
            else Module1.ForwardEraseEnvironment(handler, (GcDbObjectId*)&id, doc);
        }

        internal static void RaiseCommand(int kind, string name)
        {
            AstString* s = NewString(name);
            if (kind == 0) Module1.ForwardCommandStarted(handler, s);
            else if (kind == 1) Module1.ForwardCommandEnded(handler, s);
            else Module1.ForwardCommandCanceled(handler, s);
            Marshal.FreeHGlobal(*(IntPtr*)s);
            Marshal.FreeHGlobal((IntPtr)s);
        }

        internal static void RaiseSelection(long[] ids)
        {
            Selection = new List<long>(ids);
            fixed (long* p = ids)
                Module1.ForwardObjectsSelected(handler, (GcDbObjectId*)p, ids.Length);
            if (ids.Length > 1) Module1.ForwardManyObjectsSelected(handler);
        }

        internal static void RaiseRefreshProjectExplorer()
        {
            Module1.ForwardRefreshProjectExplorer(handler);
        }

        /// <summary>An AstString holds a pointer to its UTF-16 text.</summary>
        internal static AstString* NewString(string s)
        {
            AstString* p = (AstString*)Marshal.AllocHGlobal(16);
            *(IntPtr*)p = Marshal.StringToHGlobalUni(s ?? "");
            return p;
        }
    }

    /// <summary>
    /// The host's side of the kernel: a document, the model objects it creates, and the events it raises.
    /// </summary>
    public static unsafe class Host
    {
        /// <summary>Opens a new empty document with its database and makes it the current one.</summary>
        public static void NewDocument(string fileName)
        {
            Kernel.Model.ForEach(o => o.Erased = true);
            Kernel.Transactions.Clear();
            Kernel.Document = Kernel.Create(0, false);
            Kernel.Database = Kernel.Create(0, false);
            Kernel.Database.Values["FileName"] = fileName;
            Kernel.Document.Values["Database"] = Kernel.Database;
            Kernel.ProjectData = Kernel.Create(0, false);
            Kernel.BuildingManager = Kernel.Create(ObjectType.kBuildingStructureManager, true);
            Kernel.LockCount = Kernel.UndoMarks = 0;
            Kernel.Saved = true;
        }

        /// <summary>Closes the current document: there is none afterwards.</summary>
        public static void CloseDocument()
        {
            Kernel.Model.ForEach(o => o.Erased = true);
            Kernel.Document = Kernel.Database = null;
        }

        /// <summary>
        /// Adds a model object of the given class with its values (name, value, name, value, ...); a value may be the
        /// id of another model object given as Host.Ref(id). Raises ObjectAppended; returns the object's id.
        /// </summary>
        public static long Create(ObjectType type, params object[] values)
        {
            NativeObject o = Kernel.Create(type, true);
            Put(o, values);
            Kernel.Saved = Kernel.NumberingUpToDate = false;
            Kernel.RaiseObjectEvent(0, o);
            return o.Id;
        }

        /// <summary>A hole or arranger value for Create: a sub-object of the given kind (Hole.eHoleType / eArrangerType).</summary>
        public static object Part(int kind, params object[] values)
        {
            NativeObject o = Kernel.Create(0, false);
            o.Values["Type"] = kind;
            Put(o, values);
            return o;
        }

        public static object Ref(long id)
        {
            return Kernel.ById(id);
        }

        static void Put(NativeObject o, object[] values)
        {
            for (int i = 0; i + 1 < values.Length; i += 2)
                o.Values[(string)values[i]] = values[i + 1] is Enum ? Convert.ToInt32(values[i + 1]) : values[i + 1];
        }

        /// <summary>A value as the kernel holds it now (null when unset or the object is gone).</summary>
        public static object Value(long id, string name)
        {
            NativeObject o = Kernel.ById(id);
            object v;
            return o != null && o.Values.TryGetValue(name, out v) ? v : null;
        }

        public static bool Exists(long id)
        {
            return Kernel.ById(id) != null;
        }

        public static int OpenCount(long id)
        {
            NativeObject o = Kernel.Model.Find(x => x.Id == id);
            return o == null ? 0 : o.OpenCount;
        }

        public static bool IsLocked { get { return Kernel.LockCount > 0; } }
        public static int UndoMarks { get { return Kernel.UndoMarks; } }
        public static long BuildingStructureManagerId { get { return Kernel.BuildingManager == null ? 0 : Kernel.BuildingManager.Id; } }

        /// <summary>The objects linked to the building structure (BuildingStructureManager.LinkObject).</summary>
        public static List<long> LinkedObjects()
        {
            List<long> ids = new List<long>();
            object v;
            if (Kernel.BuildingManager != null && Kernel.BuildingManager.Values.TryGetValue("Linked", out v))
                ((List<NativeObject>)v).ForEach(o => ids.Add(o.Id));
            return ids;
        }

        public static void Select(params long[] ids)
        {
            Kernel.RaiseSelection(ids);
        }

        public static void CommandStarted(string name) { Kernel.RaiseCommand(0, name); }
        public static void CommandEnded(string name) { Kernel.RaiseCommand(1, name); }
        public static void CommandCanceled(string name) { Kernel.RaiseCommand(2, name); }
        public static void RefreshProjectExplorer() { Kernel.RaiseRefreshProjectExplorer(); }

        /// <summary>A new class filter (accepting every class until told otherwise).</summary>
        public static Autodesk.RenreDex.CADAccess.ClassTypeFilter NewClassTypeFilter()
        {
            NativeObject f = Kernel.Create(0, false);
            f.Values["Accept"] = true;
            return new Autodesk.RenreDex.CADAccess.ClassTypeFilter((ASAPI.ClassTypeFilter*)f.Ptr);
        }

        /// <summary>An iterator over the model objects the filter accepts (all with null).</summary>
        public static Autodesk.RenreDex.CADAccess.DatabaseIterator NewDatabaseIterator(Autodesk.RenreDex.CADAccess.ClassTypeFilter filter)
        {
            NativeObject it = Kernel.Create(0, false);
            List<NativeObject> found = Kernel.Model.FindAll(o => !o.Erased && (filter == null || Kernel.Accepts(Kernel.Of(filter.GetNative()), o.Type)));
            it.Values["Objects"] = found;
            it.Values["NumberOfObjects"] = found.Count;
            return new Autodesk.RenreDex.CADAccess.DatabaseIterator((ASAPI.DatabaseIterator*)it.Ptr);
        }
    }
}
