/*
 * Managed wrappers expose native modelling objects (beam notches, shortenings, compound and
 * tapered beams, cameras and arrangers) by forwarding each member to a matching NativeApi
 * function. The FilerObject-derived classes read the inherited m_pFilerObject pointer on every
 * call. When that pointer is null, getters return a fixed default and setters and actions do
 * nothing, so an unbound wrapper never calls native code. Type and IsKindOf give each class its
 * own eObjectType and pass other types up the inheritance chain, and Dispose runs the class's
 * Destruct before the base disposal. Arranger instead owns an ASAPI.Arranger pointer, forwards it
 * without a null test, and destroys it in Dispose(true); the internal Ast structs are fixed-size
 * blocks that are copied and released through NativeApi calls.
 */
namespace Autodesk.RenreDex.Modelling {
    
    
    /// <summary>
    /// Wrapper for a notch feature on a beam. Every accessor casts the inherited FilerObject
    /// pointer to ASAPI.BeamMultiContourNotch before calling the native function, so it relies on
    /// the pointer really addressing that native type.
    /// </summary>
    public class BeamMultiContourNotch : Autodesk.RenreDex.ConstructionTypes.FeatureObject {
        
        /// <summary>
        /// Reports the exact type only; IsKindOf is the test that also accepts base types.
        /// </summary>
        public override Autodesk.RenreDex.CADAccess.FilerObject.eObjectType Type() {
            return Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kBeamMultiContourNotch;
        }
        
        /// <summary>
        /// Checks this class's own type first, then defers to FeatureObject, so a query for any
        /// ancestor type of the notch also returns true. The U1 attribute marshals the result as a
        /// one-byte boolean.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool IsKindOf(Autodesk.RenreDex.CADAccess.FilerObject.eObjectType objType) {
            if ((objType 
                        == Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kBeamMultiContourNotch)) {
                return true;
            }
            return base.IsKindOf(objType);
        }
        
        /// <summary>
        /// With disposing true, Destruct runs first and base.Dispose(true) runs in finally, so base
        /// cleanup still happens if Destruct throws. Finalizer-path calls skip Destruct and go
        /// straight to the base.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if ((disposing == true)) {
                try {
                    this.Destruct();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
        
        /// <summary>
        /// Binds the wrapper to an existing native object; the pointer is handed to the base, which
        /// stores it as m_pFilerObject.
        /// </summary>
        public unsafe BeamMultiContourNotch(ASAPI.FilerObject* pTrueObj) : 
                base(pTrueObj) {
        }
        
        /// <summary>
        /// Creates a wrapper with whatever pointer the base default constructor leaves; if that is
        /// null, every member below falls back to its default or no-op.
        /// </summary>
        public BeamMultiContourNotch() {
        }
        
        /// <summary>
        /// Empty body: this class frees nothing itself, so all disposal work is whatever
        /// FeatureObject.Dispose does.
        /// </summary>
        private void Destruct() {
        }
        
        /// <summary>
        /// Fetches the native beam pointer that owns this notch and turns it into a managed object
        /// through FilerObject.GetFilerObject, then casts it to Beam. Returns null when this
        /// wrapper has no native object; a non-Beam result would make the cast throw
        /// InvalidCastException.
        /// </summary>
        public unsafe Autodesk.RenreDex.Modelling.Beam GetBeam() {
            Autodesk.RenreDex.Modelling.Beam marshalledReturnValue = null;
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                marshalledReturnValue = ((Autodesk.RenreDex.Modelling.Beam)(Autodesk.RenreDex.CADAccess.FilerObject.GetFilerObject(((ASAPI.FilerObject*)(NativeApi.BeamMultiContourNotch_GetBeam(((ASAPI.BeamMultiContourNotch*)(native))))))));
            }
            return marshalledReturnValue;
        }
        
        /// <summary>
        /// Reads the native gap value; an unbound wrapper reads 0. SetUseGap is a separate native
        /// switch from this value.
        /// </summary>
        public unsafe double Gap {
            get {
                double returnValue = 0d;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.BeamMultiContourNotch_GetGap(((ASAPI.BeamMultiContourNotch*)(native)));
                }
                return returnValue;
            }
            // Writes straight through to native code with no range check here; on an unbound
            // wrapper the assignment is silently dropped.
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamMultiContourNotch_SetGap(((ASAPI.BeamMultiContourNotch*)(native)), value);
                }
            }
        }
        
        /// <summary>
        /// Same null-guarded pattern as Gap: 0 when unbound, and writes ignored when unbound.
        /// </summary>
        public unsafe double Width {
            get {
                double returnValue = 0d;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.BeamMultiContourNotch_GetWidth(((ASAPI.BeamMultiContourNotch*)(native)));
                }
                return returnValue;
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamMultiContourNotch_SetWidth(((ASAPI.BeamMultiContourNotch*)(native)), value);
                }
            }
        }
        
        public unsafe double Length {
            get {
                double returnValue = 0d;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.BeamMultiContourNotch_GetLength(((ASAPI.BeamMultiContourNotch*)(native)));
                }
                return returnValue;
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamMultiContourNotch_SetLength(((ASAPI.BeamMultiContourNotch*)(native)), value);
                }
            }
        }
        
        /// <summary>
        /// Getter and setter follow the Gap pattern, defaulting to 0 without a native object.
        /// </summary>
        public unsafe double LengthIncrement {
            get {
                double returnValue = 0d;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.BeamMultiContourNotch_GetLengthIncrement(((ASAPI.BeamMultiContourNotch*)(native)));
                }
                return returnValue;
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamMultiContourNotch_SetLengthIncrement(((ASAPI.BeamMultiContourNotch*)(native)), value);
                }
            }
        }
        
        /// <summary>
        /// Default 0 when unbound; writes go straight to native with no validation on this side.
        /// </summary>
        public unsafe double Radius {
            get {
                double returnValue = 0d;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.BeamMultiContourNotch_GetRadius(((ASAPI.BeamMultiContourNotch*)(native)));
                }
                return returnValue;
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamMultiContourNotch_SetRadius(((ASAPI.BeamMultiContourNotch*)(native)), value);
                }
            }
        }
        
        public unsafe double RadIncrement {
            get {
                double returnValue = 0d;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.BeamMultiContourNotch_GetRadIncrement(((ASAPI.BeamMultiContourNotch*)(native)));
                }
                return returnValue;
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamMultiContourNotch_SetRadIncrement(((ASAPI.BeamMultiContourNotch*)(native)), value);
                }
            }
        }
        
        /// <summary>
        /// Write-only: there is no getter, so the current contour type cannot be read back through
        /// this wrapper. The managed enum is cast to the native one by number.
        /// </summary>
        public unsafe Autodesk.RenreDex.CADAccess.FilerObject.eContourTypes ContourType {
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamMultiContourNotch_SetContourType(((ASAPI.BeamMultiContourNotch*)(native)), ((ASAPI.FilerObject.eContourTypes)(value)));
                }
            }
        }
        
        /// <summary>
        /// Which beam end the notch sits at, converted through int between the managed and native
        /// eEnd enums.
        /// </summary>
        public unsafe Autodesk.RenreDex.Modelling.Beam.eEnd End {
            get {
                // Fallback when unbound is the eEnd value 3 rather than 0, so callers see that
                // value, not the first enum member, on an unbound wrapper.
                int returnValue = 3;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = ((int)(NativeApi.BeamMultiContourNotch_GetEnd(((ASAPI.BeamMultiContourNotch*)(native)))));
                }
                return ((Autodesk.RenreDex.Modelling.Beam.eEnd)(returnValue));
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    // The cast keeps the number, so Beam.eEnd members must keep the same numbers
                    // as ASAPI.Beam.eEnd.
                    NativeApi.BeamMultiContourNotch_SetEnd(((ASAPI.BeamMultiContourNotch*)(native)), ((ASAPI.Beam.eEnd)(value)));
                }
            }
        }
        
        /// <summary>
        /// Passes val to the native upper clip; AddLowerClip is the matching call for the lower
        /// side.
        /// </summary>
        public unsafe void AddUpperClip(double val) {
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                NativeApi.BeamMultiContourNotch_AddUpperClip(((ASAPI.BeamMultiContourNotch*)(native)), val);
            }
        }
        
        /// <summary>
        /// Takes no argument and removes the upper clip on the native side; it is a no-op when
        /// unbound.
        /// </summary>
        public unsafe void DelUpperClip() {
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                NativeApi.BeamMultiContourNotch_DelUpperClip(((ASAPI.BeamMultiContourNotch*)(native)));
            }
        }
        
        public unsafe void AddLowerClip(double val) {
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                NativeApi.BeamMultiContourNotch_AddLowerClip(((ASAPI.BeamMultiContourNotch*)(native)), val);
            }
        }
        
        public unsafe void DelLowerClip() {
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                NativeApi.BeamMultiContourNotch_DelLowerClip(((ASAPI.BeamMultiContourNotch*)(native)));
            }
        }
        
        /// <summary>
        /// Returns the native count as a 16-bit short, and 0 when there is no native object.
        /// </summary>
        public unsafe short GetNumberOfEcs() {
            short returnValue = 0;
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                returnValue = NativeApi.BeamMultiContourNotch_GetNumberOfEcs(((ASAPI.BeamMultiContourNotch*)(native)));
            }
            return returnValue;
        }
        
        /// <summary>
        /// The flag is marshalled as a one-byte boolean, matching the other bool members in this
        /// file.
        /// </summary>
        public unsafe void SetUseGap([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool bUseGap) {
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                NativeApi.BeamMultiContourNotch_SetUseGap(((ASAPI.BeamMultiContourNotch*)(native)), bUseGap);
            }
        }
    }
}
namespace Autodesk.RenreDex.Modelling {
    
    
    /// <summary>
    /// Wrapper for a beam shortening feature, built on the same null-guarded forwarding as
    /// BeamMultiContourNotch but casting to ASAPI.BeamShortening.
    /// </summary>
    public class BeamShortening : Autodesk.RenreDex.ConstructionTypes.FeatureObject {
        
        public override Autodesk.RenreDex.CADAccess.FilerObject.eObjectType Type() {
            return Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kBeamShortening;
        }
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool IsKindOf(Autodesk.RenreDex.CADAccess.FilerObject.eObjectType objType) {
            if ((objType 
                        == Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kBeamShortening)) {
                return true;
            }
            return base.IsKindOf(objType);
        }
        
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if ((disposing == true)) {
                try {
                    this.Destruct();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
        
        public unsafe BeamShortening(ASAPI.FilerObject* pTrueObj) : 
                base(pTrueObj) {
        }
        
        public BeamShortening() {
        }
        
        private void Destruct() {
        }
        
        /// <summary>
        /// Same lookup as the notch's GetBeam: native owner pointer, then GetFilerObject, then a
        /// cast to Beam; null when unbound.
        /// </summary>
        public unsafe Autodesk.RenreDex.Modelling.Beam GetBeam() {
            Autodesk.RenreDex.Modelling.Beam marshalledReturnValue = null;
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                marshalledReturnValue = ((Autodesk.RenreDex.Modelling.Beam)(Autodesk.RenreDex.CADAccess.FilerObject.GetFilerObject(((ASAPI.FilerObject*)(NativeApi.BeamShortening_GetBeam(((ASAPI.BeamShortening*)(native))))))));
            }
            return marshalledReturnValue;
        }
        
        /// <summary>
        /// Default 0 when unbound; otherwise the native value is passed through unchanged in both
        /// directions.
        /// </summary>
        public unsafe double InsLength {
            get {
                double returnValue = 0d;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.BeamShortening_GetInsLength(((ASAPI.BeamShortening*)(native)));
                }
                return returnValue;
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamShortening_SetInsLength(((ASAPI.BeamShortening*)(native)), value);
                }
            }
        }
        
        /// <summary>
        /// The absolute and relative offsets are separate native values; setting one here does not
        /// touch the other on the managed side.
        /// </summary>
        public unsafe double CutStraightOffset {
            get {
                double returnValue = 0d;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.BeamShortening_GetCutStraightOffset(((ASAPI.BeamShortening*)(native)));
                }
                return returnValue;
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamShortening_SetCutStraightOffset(((ASAPI.BeamShortening*)(native)), value);
                }
            }
        }
        
        public unsafe double CutStraightRelativeOffset {
            get {
                double returnValue = 0d;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.BeamShortening_GetCutStraightRelativeOffset(((ASAPI.BeamShortening*)(native)));
                }
                return returnValue;
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamShortening_SetCutStraightRelativeOffset(((ASAPI.BeamShortening*)(native)), value);
                }
            }
        }
        
        /// <summary>
        /// Exposed as int, but native code stores a boolean. The getter returns the native int, and
        /// 0 when unbound.
        /// </summary>
        public unsafe int CutStraight {
            get {
                int returnValue = 0;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.BeamShortening_GetCutStraight(((ASAPI.BeamShortening*)(native)));
                }
                return returnValue;
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    // Any nonzero value becomes true: writing 5 or -1 sends true and writing 0
                    // sends false, so reading back need not return the number written.
                    NativeApi.BeamShortening_SetCutStraight(((ASAPI.BeamShortening*)(native)), (value != 0));
                }
            }
        }
        
        /// <summary>
        /// Unlike CutStraight, the int is passed through unchanged in both directions.
        /// </summary>
        public unsafe int CutStraightType {
            get {
                int returnValue = 0;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.BeamShortening_GetCutStraightType(((ASAPI.BeamShortening*)(native)));
                }
                return returnValue;
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamShortening_SetCutStraightType(((ASAPI.BeamShortening*)(native)), value);
                }
            }
        }
        
        public unsafe Autodesk.RenreDex.Modelling.Beam.eEnd End {
            get {
                // As in the notch's End, an unbound wrapper reports eEnd value 3.
                int returnValue = 3;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = ((int)(NativeApi.BeamShortening_GetEnd(((ASAPI.BeamShortening*)(native)))));
                }
                return ((Autodesk.RenreDex.Modelling.Beam.eEnd)(returnValue));
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamShortening_SetEnd(((ASAPI.BeamShortening*)(native)), ((ASAPI.Beam.eEnd)(value)));
                }
            }
        }
        
        /// <summary>
        /// The Y and Z angles are independent native values, each 0 when unbound.
        /// </summary>
        public unsafe double AngleOnY {
            get {
                double returnValue = 0d;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.BeamShortening_GetAngleOnY(((ASAPI.BeamShortening*)(native)));
                }
                return returnValue;
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamShortening_SetAngleOnY(((ASAPI.BeamShortening*)(native)), value);
                }
            }
        }
        
        public unsafe double AngleOnZ {
            get {
                double returnValue = 0d;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.BeamShortening_GetAngleOnZ(((ASAPI.BeamShortening*)(native)));
                }
                return returnValue;
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.BeamShortening_SetAngleOnZ(((ASAPI.BeamShortening*)(native)), value);
                }
            }
        }
        
        /// <summary>
        /// Short count from native code; 0 without a native object.
        /// </summary>
        public unsafe short GetNumberOfEcs() {
            short returnValue = 0;
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                returnValue = NativeApi.BeamShortening_GetNumberOfEcs(((ASAPI.BeamShortening*)(native)));
            }
            return returnValue;
        }
    }
}

/// <summary>
/// Fixed 24-byte block for a native 2D vector. Only one 8-byte field is declared, and Size reserves
/// the rest, so the content is handled only through the NativeApi calls below.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size=24)]
[System.Runtime.CompilerServices.NativeCppClassAttribute()]
[Microsoft.VisualC.MiscellaneousBitsAttribute(64)]
[Microsoft.VisualC.DebugInfoInPDBAttribute()]
internal struct AstGeomVector2d {
    
    /// <summary>
    /// Declared placeholder for the start of the block; the remaining bytes have no managed fields.
    /// </summary>
    private long _vtable;
    
    /// <summary>
    /// Static and pointer-based because copying runs in native code: it copies other into thisObj
    /// in place.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe void Assign(
                AstGeomVector2d* thisObj, 
                AstGeomVector2d* other) {
        NativeApi.AstGeomVector2d_Assign(thisObj, other);
    }
    
    /// <summary>
    /// Hands the block to native code for release; the memory behind thisObj is not freed by
    /// managed code.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe void Release(AstGeomVector2d* thisObj) {
        NativeApi.AstGeomVector2d_Release(thisObj);
    }
}

/// <summary>
/// Same scheme as AstGeomVector2d with a 32-byte block: one declared long, and the rest reserved by
/// Size.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size=32)]
[System.Runtime.CompilerServices.NativeCppClassAttribute()]
[Microsoft.VisualC.MiscellaneousBitsAttribute(64)]
[Microsoft.VisualC.DebugInfoInPDBAttribute()]
internal struct AstGeomVector3d {
    
    private long _vtable;
    
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe void Assign(
                AstGeomVector3d* thisObj, 
                AstGeomVector3d* other) {
        NativeApi.AstGeomVector3d_Assign(thisObj, other);
    }
    
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe void Release(AstGeomVector3d* thisObj) {
        NativeApi.AstGeomVector3d_Release(thisObj);
    }
}

/// <summary>
/// 128-byte block used as the native matrix argument, for example by Camera.transformBy. It has no
/// Release, unlike the vector structs.
/// </summary>
[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size=128)]
[System.Runtime.CompilerServices.UnsafeValueTypeAttribute()]
[System.Runtime.CompilerServices.NativeCppClassAttribute()]
[Microsoft.VisualC.MiscellaneousBitsAttribute(64)]
[Microsoft.VisualC.DebugInfoInPDBAttribute()]
internal struct AstGeomMatrix3d {
    
    /// <summary>
    /// Only the first double is declared; the other bytes of the 128 exist only through Size.
    /// </summary>
    private double _matrix_0;
    
    /// <summary>
    /// Native in-place copy from other into thisObj.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    public static unsafe void Assign(
                AstGeomMatrix3d* thisObj, 
                AstGeomMatrix3d* other) {
        NativeApi.AstGeomMatrix3d_Assign(thisObj, other);
    }
}

namespace Autodesk.RenreDex.Modelling {
    
    
    /// <summary>
    /// Beam subclass that adds one native switch. Both constructors are protected, so it is created
    /// only through derived classes such as BeamTapered.
    /// </summary>
    public class CompoundBeam : Beam {
        
        /// <summary>
        /// Overrides Beam's type so the exact type reported is kCompoundBeam.
        /// </summary>
        public override Autodesk.RenreDex.CADAccess.FilerObject.eObjectType Type() {
            return Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kCompoundBeam;
        }
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool IsKindOf(Autodesk.RenreDex.CADAccess.FilerObject.eObjectType objType) {
            if ((objType 
                        == Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kCompoundBeam)) {
                return true;
            }
            return base.IsKindOf(objType);
        }
        
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if ((disposing == true)) {
                try {
                    this.Destruct();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
        
        /// <summary>
        /// Binds to an existing native object; only subclasses can call it.
        /// </summary>
        protected unsafe CompoundBeam(ASAPI.FilerObject* pTrueObj) : 
                base(pTrueObj) {
        }
        
        protected CompoundBeam() {
        }
        
        private void Destruct() {
        }
        
        /// <summary>
        /// Marshalled as a one-byte boolean both ways; reads false and ignores writes when unbound.
        /// </summary>
        public unsafe bool UseCompoundAsOneBeam {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                bool returnValue = false;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.CompoundBeam_GetUseCompoundAsOneBeam(((ASAPI.CompoundBeam*)(native)));
                }
                return returnValue;
            }
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.CompoundBeam_SetUseCompoundAsOneBeam(((ASAPI.CompoundBeam*)(native)), value);
                }
            }
        }
    }
}
namespace Autodesk.RenreDex.Modelling {
    
    
    /// <summary>
    /// Tapered compound beam whose segments are addressed by index. The indexes go to native code
    /// unchecked on this side.
    /// </summary>
    public class BeamTapered : CompoundBeam {
        
        public override Autodesk.RenreDex.CADAccess.FilerObject.eObjectType Type() {
            return Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kBeamTapered;
        }
        
        /// <summary>
        /// Chain example: IsKindOf(kCompoundBeam) fails the kBeamTapered test here, then
        /// CompoundBeam's override matches and returns true.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool IsKindOf(Autodesk.RenreDex.CADAccess.FilerObject.eObjectType objType) {
            if ((objType 
                        == Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kBeamTapered)) {
                return true;
            }
            return base.IsKindOf(objType);
        }
        
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if ((disposing == true)) {
                try {
                    this.Destruct();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
        
        public unsafe BeamTapered(ASAPI.FilerObject* pTrueObj) : 
                base(pTrueObj) {
        }
        
        public BeamTapered() {
        }
        
        private void Destruct() {
        }
        
        /// <summary>
        /// Sets the length of segment nIdx; SetHeightAt is the matching call for height.
        /// </summary>
        public unsafe void SetLengthAt(int nIdx, double dLength) {
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                NativeApi.BeamTapered_SetLengthAt(((ASAPI.BeamTapered*)(native)), nIdx, dLength);
            }
        }
        
        /// <summary>
        /// Returns 0 when unbound, which cannot be told apart from a stored length of 0.
        /// </summary>
        public unsafe double GetLengthAt(int nIdx) {
            double returnValue = 0d;
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                returnValue = NativeApi.BeamTapered_GetLengthAt(((ASAPI.BeamTapered*)(native)), nIdx);
            }
            return returnValue;
        }
        
        public unsafe void SetHeightAt(int nIdx, double dHeight) {
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                NativeApi.BeamTapered_SetHeightAt(((ASAPI.BeamTapered*)(native)), nIdx, dHeight);
            }
        }
        
        public unsafe double GetHeightAt(int nIdx) {
            double returnValue = 0d;
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                returnValue = NativeApi.BeamTapered_GetHeightAt(((ASAPI.BeamTapered*)(native)), nIdx);
            }
            return returnValue;
        }
        
        /// <summary>
        /// Sends the new segment's length, end height and web thickness to native code in one call.
        /// </summary>
        public unsafe void AddSegment(
                    double dLength, 
                    double dEndHeight, 
                    double dWebThickness) {
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                NativeApi.BeamTapered_AddSegment(((ASAPI.BeamTapered*)(native)), dLength, dEndHeight, dWebThickness);
            }
        }
        
        /// <summary>
        /// Removing a segment may change which segment a later index names, so indexes read before
        /// the call may no longer match.
        /// </summary>
        public unsafe void RemoveSegment(int nIdx) {
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                NativeApi.BeamTapered_RemoveSegment(((ASAPI.BeamTapered*)(native)), nIdx);
            }
        }
    }
}
namespace Autodesk.RenreDex.ConstructionHelper {
    
    
    /// <summary>
    /// Wrapper for a native camera object. It can only be built from an existing native pointer, as
    /// there is no parameterless constructor.
    /// </summary>
    public class Camera : Autodesk.RenreDex.CADAccess.FilerObject {
        
        /// <summary>
        /// kBoth's value 3 equals kUpper | kLower numerically; the values are cast by number to
        /// ASAPI.Camera.eZClip.
        /// </summary>
        public enum eZClip {
            
            kBoth = 3,
            
            kLower = 2,
            
            kUpper = 1,
            
            kNone = 0,
        }
        
        /// <summary>
        /// Only two members, 0 and 3, are defined; other numbers cast in reach native code as they
        /// are.
        /// </summary>
        public enum eXYExtents {
            
            kFixed = 3,
            
            kAutomatic = 0,
        }
        
        public override Autodesk.RenreDex.CADAccess.FilerObject.eObjectType Type() {
            return Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kCamera;
        }
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool IsKindOf(Autodesk.RenreDex.CADAccess.FilerObject.eObjectType objType) {
            if ((objType 
                        == Autodesk.RenreDex.CADAccess.FilerObject.eObjectType.kCamera)) {
                return true;
            }
            return base.IsKindOf(objType);
        }
        
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if ((disposing == true)) {
                try {
                    this.Destruct();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
        
        /// <summary>
        /// Binds to the native camera given by pTrueObj.
        /// </summary>
        public unsafe Camera(ASAPI.FilerObject* pTrueObj) : 
                base(pTrueObj) {
        }
        
        private void Destruct() {
        }
        
        /// <summary>
        /// Both upper and lower are always passed, whatever eSide is chosen; for example, eSide
        /// kUpper still sends the lower value.
        /// </summary>
        public unsafe void setZClipping(
                    Camera.eZClip eSide, 
                    double upper, 
                    double lower) {
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                NativeApi.Camera_setZClipping(((ASAPI.Camera*)(native)), ((ASAPI.Camera.eZClip)(eSide)), upper, lower);
            }
        }
        
        /// <summary>
        /// Like setZClipping, both lengths are always forwarded along with the extents type.
        /// </summary>
        public unsafe void setXYExtents(
                    Camera.eXYExtents eExtentsType, 
                    double xLength, 
                    double yLength) {
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                NativeApi.Camera_setXYExtents(((ASAPI.Camera*)(native)), ((ASAPI.Camera.eXYExtents)(eExtentsType)), xLength, yLength);
            }
        }
        
        /// <summary>
        /// Reads 0 and ignores writes when unbound.
        /// </summary>
        public unsafe double Scale {
            get {
                double returnValue = 0d;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.Camera_getScale(((ASAPI.Camera*)(native)));
                }
                return returnValue;
            }
            set {
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    NativeApi.Camera_setScale(((ASAPI.Camera*)(native)), value);
                }
            }
        }
        
        /// <summary>
        /// Read-only; -1 is returned without a native object, so -1 marks the unbound case here.
        /// </summary>
        public unsafe int DetailStyle {
            get {
                int returnValue = -1;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.Camera_getDetailStyle(((ASAPI.Camera*)(native)));
                }
                return returnValue;
            }
        }
        
        /// <summary>
        /// Read-only with the same -1 fallback as DetailStyle.
        /// </summary>
        public unsafe int DetailStyleLocation {
            get {
                int returnValue = -1;
                ASAPI.FilerObject* native = this.m_pFilerObject;
                if ((native != null)) {
                    returnValue = NativeApi.Camera_getDetailStyleLocation(((ASAPI.Camera*)(native)));
                }
                return returnValue;
            }
        }
        
        /// <summary>
        /// The matrix's Native pointer is reinterpreted as AstGeomMatrix3d*, so mat must stay alive
        /// until the native call returns.
        /// </summary>
        public unsafe void transformBy(Autodesk.RenreDex.Geometry.Matrix3d mat) {
            ASAPI.FilerObject* native = this.m_pFilerObject;
            if ((native != null)) {
                NativeApi.Camera_transformBy(((ASAPI.Camera*)(native)), ((AstGeomMatrix3d*)(mat.Native)));
            }
        }
    }
}
namespace Autodesk.RenreDex.Arrangement {
    
    
    public partial class Arranger : System.IDisposable {
        
        /// <summary>
        /// Numbers are cast straight from native code in Type; any native value outside these four
        /// still converts but matches no member.
        /// </summary>
        public enum eArrangerType {
            
            kBounded = 3,
            
            kRectangular = 2,
            
            kUndefined = 0,
            
            kCircle = 1,
        }
        
        /// <summary>
        /// Cast both ways by number to ASAPI.Arranger.eBoundedSide in BoundedSide, so changing a
        /// member's number changes what is sent to native code.
        /// </summary>
        public enum eBoundedSide {
            
            kAll = 1,
            
            kUndefinedBounding = 0,
            
            kLowerLeft = 2,
        }
        
        /// <summary>
        /// Chooses the anchor passed to native width and length changes; the Width and Length
        /// property setters always use kMid.
        /// </summary>
        public enum eFixSide {
            
            kRight = 2,
            
            kLeft = 0,
            
            kMid = 1,
        }
        
        /// <summary>
        /// The native arranger this instance owns. Destruct destroys it and sets it to null; no
        /// member tests it, and every call forwards it as it is.
        /// </summary>
        protected unsafe ASAPI.Arranger* m_pNative;
        
        /// <summary>
        /// Only the disposing path releases native memory; Dispose(false) does nothing in this
        /// class.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if ((disposing == true)) {
                this.Destruct();
            }
        }
        
        /// <summary>
        /// Standard dispose pattern: release now, then tell the GC no finalizer call is needed.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Takes ownership of pNative: disposing this instance will destroy it.
        /// </summary>
        protected unsafe Arranger(ASAPI.Arranger* pNative) {
            m_pNative = pNative;
        }
        
        /// <summary>
        /// Leaves the wrapper unbound with a null pointer.
        /// </summary>
        protected unsafe Arranger() {
            m_pNative = null;
        }
        
        /// <summary>
        /// Copies the pointer to a local, destroys it only if non-null, then sets the field to
        /// null.
        /// </summary>
        private unsafe void Destruct() {
            ASAPI.Arranger* native = m_pNative;
            if ((native != null)) {
                NativeApi.Arranger_Destroy(native);
            }
            // Nulling the field makes a second Dispose skip Arranger_Destroy, so the native object
            // is destroyed at most once by this wrapper.
            m_pNative = null;
        }
        
        /// <summary>
        /// Wraps a new native copy in a new Arranger that owns it, so the copy must be disposed on
        /// its own, separately from this instance.
        /// </summary>
        public unsafe Autodesk.RenreDex.Arrangement.Arranger GetCopy() {
            return new Autodesk.RenreDex.Arrangement.Arranger(NativeApi.Arranger_GetCopy(m_pNative));
        }
        
        /// <summary>
        /// Copies source's native state into this instance's native object; a null source throws
        /// NullReferenceException when its field is read.
        /// </summary>
        public unsafe void SetFrom(Autodesk.RenreDex.Arrangement.Arranger source) {
            NativeApi.Arranger_SetFrom(m_pNative, source.m_pNative);
        }
        
        /// <summary>
        /// Derived from the native object each time it is read; there is no setter.
        /// </summary>
        public unsafe Autodesk.RenreDex.Arrangement.Arranger.eArrangerType Type {
            get {
                return ((Autodesk.RenreDex.Arrangement.Arranger.eArrangerType)(NativeApi.Arranger_GetType(m_pNative)));
            }
        }
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsSameWith(Autodesk.RenreDex.Arrangement.Arranger other) {
            // The native call returns an int, and any nonzero result counts as the same; a null
            // other throws NullReferenceException.
            bool returnValue = (NativeApi.Arranger_IsSameWith(m_pNative, other.m_pNative) != 0);
            return returnValue;
        }
        
        /// <summary>
        /// Getter and setter pass straight through to native code, with no local caching.
        /// </summary>
        public unsafe int NumberOfElements {
            get {
                int returnValue = NativeApi.Arranger_GetNumberOfElements(m_pNative);
                return returnValue;
            }
            set {
                NativeApi.Arranger_SetNumberOfElements(m_pNative, value);
            }
        }
        
        /// <summary>
        /// The W, D and N pairs are six separate native values, each read and written directly with
        /// no checks here.
        /// </summary>
        public unsafe double Wx {
            get {
                double returnValue = NativeApi.Arranger_getWx(m_pNative);
                return returnValue;
            }
            set {
                NativeApi.Arranger_setWx(m_pNative, value);
            }
        }
        
        public unsafe double Wy {
            get {
                double returnValue = NativeApi.Arranger_getWy(m_pNative);
                return returnValue;
            }
            set {
                NativeApi.Arranger_setWy(m_pNative, value);
            }
        }
        
        public unsafe double Dx {
            get {
                double returnValue = NativeApi.Arranger_getDx(m_pNative);
                return returnValue;
            }
            set {
                NativeApi.Arranger_setDx(m_pNative, value);
            }
        }
        
        public unsafe double Dy {
            get {
                double returnValue = NativeApi.Arranger_getDy(m_pNative);
                return returnValue;
            }
            set {
                NativeApi.Arranger_setDy(m_pNative, value);
            }
        }
        
        public unsafe int Nx {
            get {
                int returnValue = NativeApi.Arranger_getNx(m_pNative);
                return returnValue;
            }
            set {
                NativeApi.Arranger_setNx(m_pNative, value);
            }
        }
        
        public unsafe int Ny {
            get {
                int returnValue = NativeApi.Arranger_getNy(m_pNative);
                return returnValue;
            }
            set {
                NativeApi.Arranger_setNy(m_pNative, value);
            }
        }
        
        public unsafe Autodesk.RenreDex.Arrangement.Arranger.eBoundedSide BoundedSide {
            get {
                return ((Autodesk.RenreDex.Arrangement.Arranger.eBoundedSide)(NativeApi.Arranger_GetBoundedSide(m_pNative)));
            }
            set {
                NativeApi.Arranger_SetBoundedSide(m_pNative, ((ASAPI.Arranger.eBoundedSide)(value)));
            }
        }
        
        /// <summary>
        /// The getter is direct; the setter below anchors at kMid.
        /// </summary>
        public unsafe double Width {
            get {
                double returnValue = NativeApi.Arranger_GetWidth(m_pNative);
                return returnValue;
            }
            set {
                // Assigning Width = 200 calls Arranger_SetWidth(m_pNative, 200, kMid); use
                // SetWidth to pass a different eFixSide.
                NativeApi.Arranger_SetWidth(m_pNative, value, ((ASAPI.Arranger.eFixSide)(eFixSide.kMid)));
            }
        }
        
        /// <summary>
        /// Explicit form of the Width setter that lets the caller choose the anchor side.
        /// </summary>
        public unsafe void SetWidth(
                    double dWidth, 
                    Autodesk.RenreDex.Arrangement.Arranger.eFixSide fixSide) {
            NativeApi.Arranger_SetWidth(m_pNative, dWidth, ((ASAPI.Arranger.eFixSide)(fixSide)));
        }
        
        /// <summary>
        /// Same split as Width: the property setter always anchors at kMid, and SetLength takes any
        /// eFixSide.
        /// </summary>
        public unsafe double Length {
            get {
                double returnValue = NativeApi.Arranger_GetLength(m_pNative);
                return returnValue;
            }
            set {
                NativeApi.Arranger_SetLength(m_pNative, value, ((ASAPI.Arranger.eFixSide)(eFixSide.kMid)));
            }
        }
        
        public unsafe void SetLength(
                    double dLength, 
                    Autodesk.RenreDex.Arrangement.Arranger.eFixSide fixSide) {
            NativeApi.Arranger_SetLength(m_pNative, dLength, ((ASAPI.Arranger.eFixSide)(fixSide)));
        }
        
        /// <summary>
        /// Direct pass-through in both directions.
        /// </summary>
        public unsafe double Radius {
            get {
                double returnValue = NativeApi.Arranger_GetRadius(m_pNative);
                return returnValue;
            }
            set {
                NativeApi.Arranger_SetRadius(m_pNative, value);
            }
        }
        
        /// <summary>
        /// iElement goes to native code unchecked on this side.
        /// </summary>
        public unsafe double GetAngleTo(int iElement) {
            double returnValue = NativeApi.Arranger_GetAngleToElement(m_pNative, iElement);
            return returnValue;
        }
        
        /// <summary>
        /// Write-only: the matrix's Native pointer is cast to AstGeomMatrix2d* and sent to native
        /// code, with no getter to read it back.
        /// </summary>
        public unsafe Autodesk.RenreDex.Geometry.Matrix2d MatLocal2ObjectCS {
            set {
                NativeApi.Arranger_SetMatLocal2ObjectCS(m_pNative, ((AstGeomMatrix2d*)(value.Native)));
            }
        }
        
        /// <summary>
        /// Exposes the owned pointer without transferring ownership; after Dispose it reads null,
        /// and a pointer saved earlier then addresses a destroyed object.
        /// </summary>
        public unsafe ASAPI.Arranger* Native {
            get {
                return m_pNative;
            }
        }
    }
}
