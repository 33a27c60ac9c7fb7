// Stand-in for the CAD host's native kernel (see Kernel.cs): the entry points with kernel behaviour (open, close, erase,
// transactions, class filters, enumeration, documents, strings) and those the API's own missing members call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using ApiKernel;
using T = Autodesk.RenreDex.CADAccess.FilerObject.eObjectType;

internal unsafe partial class Module1
{
    internal static void adui_FilerObj_eraseFromDb(ASAPI.FilerObject* p)
    {
        NativeObject o = Kernel.Of(p);
        if (o == null || o.Erased) return;
        o.Erased = true;
        Kernel.Touch(o);
        Kernel.RaiseObjectEvent(2, o);
    }

    internal static int adui_FilerObj_type(ASAPI.FilerObject* p) => Kernel.Of(p) == null ? 0 : (int)Kernel.Of(p).Type;

    internal static void adui_release(void* p) => Kernel.Free(p);

    internal static void Wall_GetLinearEnds(ASAPI.Wall* p, AstGeomPoint3d* start, AstGeomPoint3d* end, bool verticalEnds)
    {
        CopyPoint(Kernel.Get<double[]>(p, "LinearStart"), start);
        CopyPoint(Kernel.Get<double[]>(p, "LinearEnd"), end);
    }

    internal static int PlateFeat_getPolygon(ASAPI.FilerObject* p, double deviation, int i, AstGeomPoint3d* vertex)
    {
        List<double[]> polygon = Kernel.Get<List<double[]>>(p, "Polygon");
        if (polygon == null) return 0;
        if (i < polygon.Count) CopyPoint(polygon[i], vertex);
        return polygon.Count;
    }

    internal static void CopyPoint(double[] d, AstGeomPoint3d* q)
    {
        if (d != null && q != null) for (int i = 0; i < 3; i++) ((double*)q)[i] = d[i];
    }
}

namespace ASAPI
{
    internal static unsafe partial class Module1
    {
        internal static char* AstString_get(AstString* s) => s == null ? null : *(char**)s;

        /// <summary>Kernel strings are complete when handed out; there is nothing to wait for.</summary>
        internal static void AstString_wait(AstString* s) { }

        internal static int Beam_getSawInformation(Beam* p, double* values, int isRURO, int reserved)
        {
            double[] saw = Kernel.Get<double[]>(p, "SawInformation");
            if (saw == null) return -1;
            for (int i = 0; i < 5; i++) values[i] = saw[i];
            return 0;
        }

        /// <summary>The arc through the system line's start, point on the arc and end: centre, unit normal, radius.</summary>
        internal static bool BentBeamBase_getPhysicalArc(BentBeamBase* p, int bodyContext, double* center, double* normal, double* radius)
        {
            double[] a = Kernel.Get<double[]>(p, "SysStart"), b = Kernel.Get<double[]>(p, "SysPointOnArc"), c = Kernel.Get<double[]>(p, "SysEnd");
            if (a == null || b == null || c == null) return false;
            double[] u = { b[0] - a[0], b[1] - a[1], b[2] - a[2] }, v = { c[0] - a[0], c[1] - a[1], c[2] - a[2] };
            double[] n = { u[1] * v[2] - u[2] * v[1], u[2] * v[0] - u[0] * v[2], u[0] * v[1] - u[1] * v[0] };
            double nn = n[0] * n[0] + n[1] * n[1] + n[2] * n[2], uu = u[0] * u[0] + u[1] * u[1] + u[2] * u[2], vv = v[0] * v[0] + v[1] * v[1] + v[2] * v[2];
            if (nn == 0) return false;
            // centre = a + ((uu * v - vv * u) x n) / (2 |n|^2)
            double[] w = { uu * v[0] - vv * u[0], uu * v[1] - vv * u[1], uu * v[2] - vv * u[2] };
            double[] x = { w[1] * n[2] - w[2] * n[1], w[2] * n[0] - w[0] * n[2], w[0] * n[1] - w[1] * n[0] };
            for (int i = 0; i < 3; i++)
            {
                center[i] = a[i] + x[i] / (2 * nn);
                normal[i] = n[i] / Math.Sqrt(nn);
            }
            *radius = Math.Sqrt((center[0] - a[0]) * (center[0] - a[0]) + (center[1] - a[1]) * (center[1] - a[1]) + (center[2] - a[2]) * (center[2] - a[2]));
            return true;
        }

        internal static string AtomicElement_getMainPartPositionNumber(AtomicElement* p, int level, string reserved) =>
            Kernel.Get<string>(p, "MainPartPositionNumber");

        /// <summary>How many model objects carry this object's position number (single or main part number).</summary>
        internal static int AtomicElement_getQuantityInModel(AtomicElement* p, int singlePartState, int level)
        {
            string key = singlePartState == 0 ? "SinglePartPositionNumber" : "MainPartPositionNumber";
            string number = Kernel.Get<string>(p, key);
            return number == null ? 0 : Kernel.Model.FindAll(o => !o.Erased && number.Equals(Kernel.Get<string>((void*)o.Ptr, key))).Count;
        }
    }

    internal unsafe partial struct PolyBeam
    {
        public bool IsContinuous(void* tol) { fixed (PolyBeam* P = &this) return Kernel.Get<bool>(P, "Continuous"); }
    }
}

namespace Autodesk.RenreDex.CADAccess
{
    public unsafe partial class TransactionManager
    {
        internal static int StartTransaction() => Kernel.StartTransaction();
        internal static int EndTransaction() => Kernel.EndTransaction();
        internal static int CancelTransaction() => Kernel.CancelTransaction();
    }

    public unsafe partial class DatabaseManager
    {
        /// <summary>Opens a model object by id; null when it does not exist, is erased or is not of the asked kind.</summary>
        internal static ASAPI.FilerObject* Open(GcDbObjectId id, ASAPI.FilerObject.eOpenMode mode, ASAPI.FilerObject.eObjectType type)
        {
            NativeObject o = Kernel.ById(*(long*)&id);
            if (o == null || (type != ASAPI.FilerObject.eObjectType.kUnknown && !Kernel.IsKindOf(o.Type, (T)type))) return null;
            return (ASAPI.FilerObject*)Kernel.Open(o);
        }

        internal static long[] getModelObjectIds(ASAPI.ClassTypeFilter* filter, ASAPI.OpenDatabase* db)
        {
            if (db != null && Kernel.Of(db) != Kernel.Database) return new long[0];
            return Kernel.Model.FindAll(o => !o.Erased && (filter == null || Kernel.Accepts(Kernel.Of(filter), o.Type))).ConvertAll(o => o.Id).ToArray();
        }
    }

    public unsafe partial class ClassTypeFilter
    {
        internal static void release(ASAPI.ClassTypeFilter* p) => Kernel.Free(p);
    }

    public unsafe partial class DatabaseIterator
    {
        internal static void release(ASAPI.DatabaseIterator* p) => Kernel.Free(p);
    }
}

namespace Autodesk.RenreDex.DocumentManagement
{
    public unsafe partial class OpenDatabase
    {
        internal static string fileName(ASAPI.OpenDatabase* p) => Kernel.Get<string>(p, "FileName");

        /// <summary>Handles are the objects' ids written in hexadecimal; 0 when no model object has the handle.</summary>
        internal static long idFromHandle(ASAPI.OpenDatabase* p, string handle)
        {
            long id;
            if (Kernel.Of(p) != Kernel.Database || !long.TryParse(handle, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id)) return 0;
            return Kernel.ById(id) == null ? 0 : id;
        }
    }
}
