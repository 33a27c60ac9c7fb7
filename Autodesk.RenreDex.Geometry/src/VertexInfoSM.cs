/*
 * Presents vertex data, 2D bound blocks, 2D and 3D matrices, 3D extents, composite curves and line
 * segments as managed classes that each hold an unmanaged pointer and forward their operations to
 * matching entry points on Module1. Mutating methods change the native object in place, and most
 * of them return this so calls can be chained. Queries return the native result directly, cast an
 * int to an enum, or wrap the returned value in a new Point3d or Vector3d. Matrices allocate and
 * construct their own native storage in their constructors, while CompositeCurve3d and LineSeg3d
 * cast the pointer inherited from Curve3d. Native memory is freed through ReleaseNative only on
 * explicit disposal, and the curve subclasses then chain to the base disposal.
 */
using Autodesk.RenreDex.Geometry;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Autodesk.RenreDex.Geometry
{
   public partial class VertexInfo : IDisposable
   {
      /// <summary>
      /// Each member passes this pointer to a Module1 entry point. It starts null, and the Native
      /// setter below never replaces it.
      /// </summary>
      unsafe AstGeomVertexInfo* m_pNative = null;
      /// <summary>
      /// Writes center, normal, radius and absolute error in one native call, then returns this so
      /// further calls can be chained.
      /// </summary>
      public unsafe VertexInfo Set(Point3d centerPoint, Vector3d normal, double radius, double absError)
      {
         Module1.AstGeomVertexInfo_set(m_pNative, centerPoint.Native, normal.Native, radius, absError, 0);
         return this;
      }
      /// <summary>
      /// Flips the stored normal in place. It returns void, so unlike Set it cannot be chained.
      /// </summary>
      public unsafe void ReverseNormal()
      {
         Module1.AstGeomVertexInfo_reverseNormal(m_pNative);
      }
      /// <summary>
      /// Applies the matrix to the native record in place and hands back the native int status
      /// unchanged. The caller must interpret that status.
      /// </summary>
      public unsafe int TransformBy(Matrix3d matrix)
      {
         return Module1.AstGeomVertexInfo_transformBy(m_pNative, matrix.Native);
      }
      /// <summary>
      /// Projects the record onto the plane along direction in place. The int result is the native
      /// status, passed through without checking.
      /// </summary>
      public unsafe int Project(Plane plane, Vector3d direction)
      {
         return Module1.AstGeomVertexInfo_project(m_pNative, plane.Native, direction.Native);
      }

      /// <summary>
      /// Builds a new instance on every read instead of caching one. Each caller therefore owns and
      /// disposes its own object, and two reads are never the same reference.
      /// </summary>
      public static VertexInfo kNone { get { return new VertexInfo(); } }

      /// <summary>
      /// Reads and writes go straight to the native record with no managed cache, so the value
      /// always reflects the current native state.
      /// </summary>
      public unsafe double Radius
      {
         get
         {
            return Module1.AstGeomVertexInfo_radius(m_pNative);
         }
         set
         {
            Module1.AstGeomVertexInfo_setRadius(m_pNative, value);
         }
      }
      /// <summary>
      /// Reads and writes the absolute error directly on the native record, the same way as Radius.
      /// </summary>
      public unsafe double AbsError
      {
         get
         {
            return Module1.AstGeomVertexInfo_absError(m_pNative);
         }
         set
         {
            Module1.AstGeomVertexInfo_setAbsError(m_pNative, value);
         }
      }
      /// <summary>
      /// The getter wraps the native center in a new Point3d on every read. The setter hands the
      /// point's Native value to setCenter.
      /// </summary>
      public unsafe Point3d Center
      {
         get
         {
            return new Point3d(Module1.AstGeomVertexInfo_center(m_pNative));
         }
         set
         {
            Module1.AstGeomVertexInfo_setCenter(m_pNative, value.Native);
         }
      }
      /// <summary>
      /// There is no setter. The normal is written through Set and flipped by ReverseNormal.
      /// </summary>
      public unsafe Vector3d Normal
      {
         get
         {
            return new Vector3d(Module1.AstGeomVertexInfo_normal(m_pNative));
         }
      }
      /// <summary>
      /// Casts the raw native int to VertexInfoType with no range check. A native value other than
      /// -1 or 0 gives an unnamed enum value.
      /// </summary>
      public unsafe VertexInfoType Type
      {
         get
         {
            return (VertexInfoType)Module1.AstGeomVertexInfo_type(m_pNative);
         }
      }

      /// <summary>
      /// kArc implicitly gets the value 0 because it follows kNoProcessings = -1.
      /// </summary>
      public enum VertexInfoType { kNoProcessings = -1, kArc }
      #region Native support
      /// <summary>
      /// Native pointer to C++ part.
      /// </summary>
      public unsafe AstGeomVertexInfo* Native
      {
         get { return m_pNative; }
         // Does not repoint m_pNative. It passes the current pointer and the incoming one to the
         // native assign entry point, so this wrapper keeps the same native object.
         set { Module1.AstGeomVertexInfo_assign(m_pNative, value); }
      }
      #endregion
      #region Dispose functionality
      /// <summary>
      /// With disposing false this does nothing, so the native object is released only through the
      /// public Dispose().
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (disposing == true)
            ReleaseNative();
      }

      /// <summary>
      /// Releases the native state first, then tells the runtime to skip finalization for this
      /// object.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      #endregion

   }

   public partial class CompositeCurve3d : Curve3d
   {
      /// <summary>
      /// Casts the pointer inherited from Curve3d to the composite type, passes dParam and
      /// nNumCurves to the native localToGlobalParam, and returns its double unchanged.
      /// </summary>
      public unsafe double GetLocalToGlobalParam(double dParam, int nNumCurves)
      {
         return Module1.AstGeomCompositeCurve3d_localToGlobalParam((AstGeomCompositeCurve3d*)m_pNative, dParam, nNumCurves);
      }
      #region Native support
      /// <summary>
      /// Native pointer to C++ part.
      /// </summary>
      public new unsafe AstGeomCompositeCurve3d* Native
      {
         // Reinterprets the base-class pointer as a composite curve. The cast is only meaningful
         // when the native object really is one.
         get { return (AstGeomCompositeCurve3d*)m_pNative; }
         // As in the other classes, assignment goes into the existing native object rather than
         // replacing the base pointer.
         set { Module1.AstGeomCompositeCurve3d_assign((AstGeomCompositeCurve3d*)m_pNative, value); }
      }
      #endregion
      #region Dispose functionality
      /// <summary>
      /// On .NET Framework, this attribute lets corrupted-state exceptions from native code reach
      /// this method's exception handling. The try/finally then makes base.Dispose(true) run even
      /// if ReleaseNative throws.
      /// </summary>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose(bool disposing)
      {
         // On the non-disposing path only the base class is notified, so this class releases
         // nothing of its own there.
         if (disposing == true)
            try
            {
               ReleaseNative();
            }
            finally
            {
               base.Dispose(true);
            }
         // release unmanged objects
         else
            base.Dispose(false);
      }
      #endregion

   }
   public partial class BoundBlock2d : IDisposable
    {
      /// <summary>
      /// Native bound block that every member of this class works on. It starts null, and the
      /// Native setter does not reassign it.
      /// </summary>
      unsafe AstGeomBoundBlock2d* m_pNative = null;
      /// <summary>
      /// Defines the block from a base point and two direction vectors, then returns this so
      /// construction steps chain, e.g. bb.Set(p, v1, v2).Swell(0.5).
      /// </summary>
      public unsafe BoundBlock2d Set(Point2d ptBase, Vector2d vDir1, Vector2d vDir2)
      {
         Module1.AstGeomBoundBlock2d_set(m_pNative, ptBase.Native, vDir1.Native, vDir2.Native);
         return this;
      }
      /// <summary>
      /// Two-point overload that calls a native set with a different argument list. It also returns
      /// this.
      /// </summary>
      public unsafe BoundBlock2d Set(Point2d ptPoint1, Point2d ptPoint2)
      {
         Module1.AstGeomBoundBlock2d_set(m_pNative, ptPoint1.Native, ptPoint2.Native);
         return this;
      }
      /// <summary>
      /// Hands the point to the native extend and returns this, so calls like bb.Set(a,
      /// b).Extend(c) chain.
      /// </summary>
      public unsafe BoundBlock2d Extend(Point2d ptToPoint)
      {
         Module1.AstGeomBoundBlock2d_extend(m_pNative, ptToPoint.Native);
         return this;
      }
      /// <summary>
      /// Passes the distance straight to the native swell in place. No sign or range check happens
      /// here.
      /// </summary>
      public unsafe BoundBlock2d Swell(double dDistance)
      {
         Module1.AstGeomBoundBlock2d_swell(m_pNative, dDistance);
         return this;
      }
      /// <summary>
      /// Returns the native bool directly, whereas Extents.Contains returns an int.
      /// </summary>
      public unsafe bool Contains(Point2d ptToCheck)
      {
         return Module1.AstGeomBoundBlock2d_contains(m_pNative, ptToCheck.Native);
      }
      /// <summary>
      /// Reads bbOther's private pointer directly, which C# allows within the same class. A null
      /// bbOther throws NullReferenceException before any native call.
      /// </summary>
      public unsafe bool IsDisjoint(BoundBlock2d bbOther)
      {
         return Module1.AstGeomBoundBlock2d_isDisjoint(m_pNative, bbOther.m_pNative);
      }
      #region Native support
      /// <summary>
      /// Native pointer to C++ part.
      /// </summary>
      public unsafe AstGeomBoundBlock2d* Native
      {
         get { return m_pNative; }
         set { Module1.AstGeomBoundBlock2d_assign(m_pNative, value); }
      }
      #endregion
      #region Dispose functionality
      protected virtual void Dispose(bool disposing)
      {
         if (disposing == true)
            ReleaseNative();
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      #endregion

   }

   public partial class Matrix2d : IDisposable
   {
      /// <summary>
      /// Stays null until a constructor stores the result of the native construct call.
      /// </summary>
      unsafe AstGeomMatrix2d* m_pNative = null;

      public unsafe Matrix2d(AstGeomMatrix2d* ntvMatrix)
        {
         AstGeomMatrix2d* pMemory = (AstGeomMatrix2d*)Module1.@new(72);
         // Flips to true only after construct returns without throwing. The finally depends on
         // this to decide whether to free the block.
         bool bConstructed = false;
         AstGeomMatrix2d* pMatrix = null;
         try
         {
            if (pMemory != null)
               pMatrix = Module1.AstGeomMatrix2d_construct(pMemory, ntvMatrix);
            bConstructed = true;
         }
         finally
         {
            if (!bConstructed)
               Module1.delete((void*)pMemory);
         }
         m_pNative = pMatrix;
        }
      /// <summary>
      /// Uses the same allocate-then-construct pattern, seeded from source's native matrix. A null
      /// source throws when source.m_pNative is read inside the try, after allocation; the flag is
      /// still false, so the finally frees the block.
      /// </summary>
      public unsafe Matrix2d(Matrix2d source)
      {
         AstGeomMatrix2d* pMemory = (AstGeomMatrix2d*)Module1.@new(72);
         bool bConstructed = false;
         AstGeomMatrix2d* pMatrix = null;
         try
         {
            if (pMemory != null)
               pMatrix = Module1.AstGeomMatrix2d_construct(pMemory, source.m_pNative);
            bConstructed = true;
         }
         finally
         {
            if (!bConstructed)
               Module1.delete((void*)pMemory);
         }
         m_pNative = pMatrix;
      }
      /// <summary>
      /// Constructs with no source, so the native default decides the initial contents. Call
      /// SetToIdentity when identity is needed regardless.
      /// </summary>
      public unsafe Matrix2d()
      {
         AstGeomMatrix2d* pMemory = (AstGeomMatrix2d*)Module1.@new(72);
         bool bConstructed = false;
         AstGeomMatrix2d* pMatrix = null;
         try
         {
            if (pMemory != null)
               pMatrix = Module1.AstGeomMatrix2d_construct(pMemory);
            bConstructed = true;
         }
         finally
         {
            if (!bConstructed)
               Module1.delete((void*)pMemory);
         }
         m_pNative = pMatrix;
      }
      /// <summary>
      /// Resets in place and returns this. Because calls chain, m.SetToIdentity().SetTranslation(v)
      /// builds a pure translation in one statement.
      /// </summary>
      public unsafe Matrix2d SetToIdentity()
      {
         Module1.AstGeomMatrix2d_setToIdentity(m_pNative);
         return this;
      }
      /// <summary>
      /// Multiplies in place. PreMultBy and PostMultBy differ only in which native entry point they
      /// call, and matrix products are not commutative, so keep each call paired with the side you
      /// intend.
      /// </summary>
      public unsafe Matrix2d PreMultBy(Matrix2d matLeftSide)
      {
         Module1.AstGeomMatrix2d_preMultBy(m_pNative, matLeftSide.m_pNative);
         return this;
      }
      public unsafe Matrix2d PostMultBy(Matrix2d matRightSide)
      {
         Module1.AstGeomMatrix2d_postMultBy(m_pNative, matRightSide.m_pNative);
         return this;
      }
      /// <summary>
      /// Passes mat1 then mat2 to the native product in that order. Swapping them generally gives a
      /// different matrix.
      /// </summary>
      public unsafe Matrix2d SetToProduct(Matrix2d mat1, Matrix2d mat2)
      {
         Module1.AstGeomMatrix2d_setToProduct(m_pNative, mat1.m_pNative, mat2.m_pNative);
         return this;
      }
      /// <summary>
      /// Does not consult IsSingular. What happens for a singular matrix is decided by the native
      /// invert alone.
      /// </summary>
      public unsafe Matrix2d Invert()
      {
         Module1.AstGeomMatrix2d_invert(m_pNative);
         return this;
      }
      /// <summary>
      /// Uses Tol.globalTol. The overload below accepts an explicit Tol for a tighter or looser
      /// test.
      /// </summary>
      public unsafe bool IsSingular()
      {
         return Module1.AstGeomMatrix2d_isSingular(m_pNative, Tol.globalTol.Native);
      }
      public unsafe bool IsSingular(Tol tol)
      {
         return Module1.AstGeomMatrix2d_isSingular(m_pNative, tol.Native);
      }
      /// <summary>
      /// Transposes in place and returns this for chaining.
      /// </summary>
      public unsafe Matrix2d Transpose()
      {
         Module1.AstGeomMatrix2d_transpose(m_pNative);
         return this;
      }
      /// <summary>
      /// Checks references first, so a == a and null == null are true without touching native
      /// memory. Exactly one null gives false. Only two distinct non-null wrappers reach the native
      /// compare, which takes no tolerance, unlike IsEqualTo.
      /// </summary>
      public static unsafe bool operator ==(Matrix2d matThis, Matrix2d matOther)
      {
         if (object.ReferenceEquals(matThis, matOther))
            return true;
         if (object.ReferenceEquals(matThis, null) || object.ReferenceEquals(matOther, null))
            return false;
         return Module1.AstGeomMatrix2d_operatorEquals(matThis.m_pNative, matOther.m_pNative);
      }
      /// <summary>
      /// Mirrors ==. The same reference gives false, exactly one null gives true, and otherwise the
      /// native not-equals result is returned as is.
      /// </summary>
      public static unsafe bool operator !=(Matrix2d matThis, Matrix2d matOther)
      {
         if (object.ReferenceEquals(matThis, matOther))
            return false;
         if (object.ReferenceEquals(matThis, null) || object.ReferenceEquals(matOther, null))
            return true;
         return Module1.AstGeomMatrix2d_operatorNotEquals(matThis.m_pNative, matOther.m_pNative);
      }
      /// <summary>
      /// Compares within Tol.globalTol, whereas == passes no tolerance to native code. The next
      /// overload takes a caller-chosen Tol.
      /// </summary>
      public unsafe bool IsEqualTo(Matrix2d matOther)
      {
         return Module1.AstGeomMatrix2d_isEqualTo(m_pNative, matOther.m_pNative, Tol.globalTol.Native);
      }
      public unsafe bool IsEqualTo(Matrix2d matOther, Tol tol)
      {
         return Module1.AstGeomMatrix2d_isEqualTo(m_pNative, matOther.m_pNative, tol.Native);
      }
      /// <summary>
      /// The parameterless ortho checks default to Tol.globalTol, and each has a Tol overload.
      /// </summary>
      public unsafe bool IsUniScaledOrtho()
      {
         return Module1.AstGeomMatrix2d_isUniScaledOrtho(m_pNative, Tol.globalTol.Native);
      }
      public unsafe bool IsUniScaledOrtho(Tol tol)
      {
         return Module1.AstGeomMatrix2d_isUniScaledOrtho(m_pNative, tol.Native);
      }
      public unsafe bool IsScaledOrtho()
      {
         return Module1.AstGeomMatrix2d_isScaledOrtho(m_pNative, Tol.globalTol.Native);
      }
      public unsafe bool IsScaledOrtho(Tol tol)
      {
         return Module1.AstGeomMatrix2d_isScaledOrtho(m_pNative, tol.Native);
      }
      /// <summary>
      /// Returns the native scale value directly, with no managed caching.
      /// </summary>
      public unsafe double GetScale()
      {
         return Module1.AstGeomMatrix2d_scale(m_pNative);
      }
      public unsafe double GetDet()
      {
         return Module1.AstGeomMatrix2d_det(m_pNative);
      }
      /// <summary>
      /// SetTranslation and SetToTranslation call different native entry points, so they are not
      /// interchangeable.
      /// </summary>
      public unsafe Matrix2d SetTranslation(Vector2d vec)
      {
         Module1.AstGeomMatrix2d_setTranslation(m_pNative, vec.Native);
         return this;
      }
      /// <summary>
      /// Forwards the origin and the two axis vectors in this exact order to the native call.
      /// </summary>
      public unsafe Matrix2d SetCoordSystem(Point2d ptOrig, Vector2d vE0, Vector2d vE1)
      {
         Module1.AstGeomMatrix2d_setCoordSystem(m_pNative, ptOrig.Native, vE0.Native, vE1.Native);
         return this;
      }
      public unsafe Matrix2d SetToTranslation(Vector2d vTranslation)
      {
         Module1.AstGeomMatrix2d_setToTranslation(m_pNative, vTranslation.Native);
         return this;
      }
      /// <summary>
      /// The one-argument overload rotates about Point2d.kOrigin. SetToRotation(a) makes the same
      /// native call as SetToRotation(a, Point2d.kOrigin).
      /// </summary>
      public unsafe Matrix2d SetToRotation(double dAngle)
      {
         Module1.AstGeomMatrix2d_setToRotation(m_pNative, dAngle, Point2d.kOrigin.Native);
         return this;
      }
      public unsafe Matrix2d SetToRotation(double dAngle, Point2d ptCenter)
      {
         Module1.AstGeomMatrix2d_setToRotation(m_pNative, dAngle, ptCenter.Native);
         return this;
      }
      /// <summary>
      /// Uniform scaling about Point2d.kOrigin. The overload below takes an explicit center.
      /// </summary>
      public unsafe Matrix2d SetToScaling(double dScaleAll)
      {
         Module1.AstGeomMatrix2d_setToScaling(m_pNative, dScaleAll, Point2d.kOrigin.Native);
         return this;
      }
      public unsafe Matrix2d SetToScaling(double dScaleAll, Point2d ptCenter)
      {
         Module1.AstGeomMatrix2d_setToScaling(m_pNative, dScaleAll, ptCenter.Native);
         return this;
      }
      /// <summary>
      /// The native mirror overload is chosen by argument type: a line here, a point in the next
      /// method.
      /// </summary>
      public unsafe Matrix2d SetToMirroring(Line2d lineMirror)
      {
         Module1.AstGeomMatrix2d_setToMirroring(m_pNative, lineMirror.Native);
         return this;
      }
      public unsafe Matrix2d SetToMirroring(Point2d ptMirror)
      {
         Module1.AstGeomMatrix2d_setToMirroring(m_pNative, ptMirror.Native);
         return this;
      }
      /// <summary>
      /// Forwards six values in fixed order: the from-origin, two from-axes, the to-origin, then
      /// ptToE0 and ptToE1, which are vectors despite their names.
      /// </summary>
      public unsafe Matrix2d SetToAlignCoordSys(Point2d ptFromOrigin, Vector2d vFromE0, Vector2d vFromE1, Point2d ptToOrigin, Vector2d ptToE0, Vector2d ptToE1)
      {
         Module1.AstGeomMatrix2d_setToAlignCoordSys(m_pNative, ptFromOrigin.Native, vFromE0.Native, vFromE1.Native, ptToOrigin.Native, ptToE0.Native, ptToE1.Native);
         return this;
      }
      #region Native support
      /// <summary>
      /// Native pointer to C++ part.
      /// </summary>
      public unsafe AstGeomMatrix2d* Native
      {
         get { return m_pNative; }
         // Assigns into the existing native matrix rather than repointing m_pNative.
         set { Module1.AstGeomMatrix2d_assign(m_pNative, value); }
      }
      #endregion
      #region Dispose functionality
      /// <summary>
      /// Explicit disposal is the only path that frees the native matrix. With disposing false this
      /// does nothing.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (disposing == true)
            ReleaseNative();
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      #endregion

   }

   public partial class Matrix3d : IDisposable
   {
      /// <summary>
      /// Native matrix that every member dereferences. It stays null until a constructor stores the
      /// construct result.
      /// </summary>
      unsafe AstGeomMatrix3d* m_pNative = null;

      /// <summary>
      /// Same pattern as the Matrix2d constructors with a larger fixed-size block. A construct
      /// failure frees the block in the finally, and a null allocation leaves m_pNative null.
      /// </summary>
      public unsafe Matrix3d(AstGeomMatrix3d* matrix)
      {
         AstGeomMatrix3d* pMemory = (AstGeomMatrix3d*)Module1.@new(128);
         bool bConstructed = false;
         AstGeomMatrix3d* pMatrix = null;
         try
         {
            if (pMemory != null)
               pMatrix = Module1.AstGeomMatrix3d_construct(pMemory, matrix);
            bConstructed = true;
         }
         finally
         {
            if (!bConstructed)
               Module1.delete((void*)pMemory);
         }
         m_pNative = pMatrix;
      }
      /// <summary>
      /// Copy-style constructor. A null source throws inside the try, after allocation, and the
      /// finally then frees the block.
      /// </summary>
      public unsafe Matrix3d(Matrix3d source)
      {
         AstGeomMatrix3d* pMemory = (AstGeomMatrix3d*)Module1.@new(128);
         bool bConstructed = false;
         AstGeomMatrix3d* pMatrix = null;
         try
         {
            if (pMemory != null)
               pMatrix = Module1.AstGeomMatrix3d_construct(pMemory, source.m_pNative);
            bConstructed = true;
         }
         finally
         {
            if (!bConstructed)
               Module1.delete((void*)pMemory);
         }
         m_pNative = pMatrix;
      }
      /// <summary>
      /// Default construction. The native construct with no arguments decides the starting
      /// contents.
      /// </summary>
      public unsafe Matrix3d()
      {
         AstGeomMatrix3d* pMemory = (AstGeomMatrix3d*)Module1.@new(128);
         bool bConstructed = false;
         AstGeomMatrix3d* pMatrix = null;
         try
         {
            if (pMemory != null)
               pMatrix = Module1.AstGeomMatrix3d_construct(pMemory);
            bConstructed = true;
         }
         finally
         {
            if (!bConstructed)
               Module1.delete((void*)pMemory);
         }
         m_pNative = pMatrix;
      }
      /// <summary>
      /// Resets in place and returns this.
      /// </summary>
      public unsafe Matrix3d SetToIdentity()
      {
         Module1.AstGeomMatrix3d_setToIdentity(m_pNative);
         return this;
      }
      /// <summary>
      /// Like Matrix2d, pre- and post-multiplication differ only in the native entry point called,
      /// and both mutate this matrix.
      /// </summary>
      public unsafe Matrix3d PreMultBy(Matrix3d matLeftSide)
      {
         Module1.AstGeomMatrix3d_preMultBy(m_pNative, matLeftSide.m_pNative);
         return this;
      }
      public unsafe Matrix3d PostMultBy(Matrix3d matRightSide)
      {
         Module1.AstGeomMatrix3d_postMultBy(m_pNative, matRightSide.m_pNative);
         return this;
      }
      /// <summary>
      /// Inverts in place with no managed singularity check.
      /// </summary>
      public unsafe Matrix3d Invert()
      {
         Module1.AstGeomMatrix3d_invert(m_pNative);
         return this;
      }
      public unsafe bool IsSingular()
      {
         return Module1.AstGeomMatrix3d_isSingular(m_pNative, Tol.globalTol.Native);
      }
      public unsafe bool IsSingular(Tol tol)
      {
         return Module1.AstGeomMatrix3d_isSingular(m_pNative, tol.Native);
      }
      public unsafe Matrix3d Transpose()
      {
         Module1.AstGeomMatrix3d_transpose(m_pNative);
         return this;
      }
      /// <summary>
      /// The reference and null checks come before the native compare. For example, comparing a
      /// non-null matrix to null returns false without any native call.
      /// </summary>
      public static unsafe bool operator ==(Matrix3d matThis, Matrix3d matOther)
      {
         if (object.ReferenceEquals(matThis, matOther))
            return true;
         if (object.ReferenceEquals(matThis, null) || object.ReferenceEquals(matOther, null))
            return false;
         return Module1.AstGeomMatrix3d_operatorEquals(matThis.m_pNative, matOther.m_pNative);
      }
      /// <summary>
      /// Returns false for the same reference and true for exactly one null. Otherwise it returns
      /// the native not-equals result.
      /// </summary>
      public static unsafe bool operator !=(Matrix3d matThis, Matrix3d matOther)
      {
         if (object.ReferenceEquals(matThis, matOther))
            return false;
         if (object.ReferenceEquals(matThis, null) || object.ReferenceEquals(matOther, null))
            return true;
         return Module1.AstGeomMatrix3d_operatorNotEquals(matThis.m_pNative, matOther.m_pNative);
      }
      /// <summary>
      /// Tolerance-based comparison using Tol.globalTol. The next overload accepts a specific Tol.
      /// </summary>
      public unsafe bool IsEqualTo(Matrix3d mat)
      {
         return Module1.AstGeomMatrix3d_isEqualTo(m_pNative, mat.m_pNative, Tol.globalTol.Native);
      }
      public unsafe bool IsEqualTo(Matrix3d mat, Tol tol)
      {
         return Module1.AstGeomMatrix3d_isEqualTo(m_pNative, mat.m_pNative, tol.Native);
      }
      public unsafe bool IsUniScaledOrtho()
      {
         return Module1.AstGeomMatrix3d_isUniScaledOrtho(m_pNative, Tol.globalTol.Native);
      }
      public unsafe bool IsUniScaledOrtho(Tol tol)
      {
         return Module1.AstGeomMatrix3d_isUniScaledOrtho(m_pNative, tol.Native);
      }
      public unsafe bool IsScaledOrtho()
      {
         return Module1.AstGeomMatrix3d_isScaledOrtho(m_pNative, Tol.globalTol.Native);
      }
      public unsafe bool IsScaledOrtho(Tol tol)
      {
         return Module1.AstGeomMatrix3d_isScaledOrtho(m_pNative, tol.Native);
      }
      public unsafe double GetDet()
      {
         return Module1.AstGeomMatrix3d_det(m_pNative);
      }
      /// <summary>
      /// Calls a native entry point separate from SetToTranslation, so the two are not
      /// interchangeable.
      /// </summary>
      public unsafe Matrix3d SetTranslation(Vector3d vTranslation)
      {
         Module1.AstGeomMatrix3d_setTranslation(m_pNative, vTranslation.Native);
         return this;
      }
      /// <summary>
      /// Forwards the origin and the X, Y and Z axes in that order.
      /// </summary>
      public unsafe Matrix3d SetCoordSystem(Point3d ptOrigin, Vector3d vXAxis, Vector3d vYAxis, Vector3d vZAxis)
      {
         Module1.AstGeomMatrix3d_setCoordSystem(m_pNative, ptOrigin.Native, vXAxis.Native, vYAxis.Native, vZAxis.Native);
         return this;
      }
      public unsafe Matrix3d SetToTranslation(Vector3d vTranslation)
      {
         Module1.AstGeomMatrix3d_setToTranslation(m_pNative, vTranslation.Native);
         return this;
      }
      /// <summary>
      /// Rotates about the given axis through Point3d.kOrigin. The next overload lets the caller
      /// pass a center point.
      /// </summary>
      public unsafe Matrix3d SetToRotation(double dAngle, Vector3d vAxis)
      {
         Module1.AstGeomMatrix3d_setToRotation(m_pNative, dAngle, vAxis.Native, Point3d.kOrigin.Native);
         return this;
      }
      public unsafe Matrix3d SetToRotation(double dAngle, Vector3d vAxis, Point3d ptCenter)
      {
         Module1.AstGeomMatrix3d_setToRotation(m_pNative, dAngle, vAxis.Native, ptCenter.Native);
         return this;
      }
      /// <summary>
      /// Uniform scaling about Point3d.kOrigin unless a center is supplied.
      /// </summary>
      public unsafe Matrix3d SetToScaling(double dScaleAll)
      {
         Module1.AstGeomMatrix3d_setToScaling(m_pNative, dScaleAll, Point3d.kOrigin.Native);
         return this;
      }
      public unsafe Matrix3d SetToScaling(double dScaleAll, Point3d ptCenter)
      {
         Module1.AstGeomMatrix3d_setToScaling(m_pNative, dScaleAll, ptCenter.Native);
         return this;
      }
      /// <summary>
      /// Three mirror overloads pick the native call by argument type: line, point or plane.
      /// </summary>
      public unsafe Matrix3d SetToMirroring(Line3d lineMirror)
      {
         Module1.AstGeomMatrix3d_setToMirroring(m_pNative, lineMirror.Native);
         return this;
      }
      public unsafe Matrix3d SetToMirroring(Point3d ptMirror)
      {
         Module1.AstGeomMatrix3d_setToMirroring(m_pNative, ptMirror.Native);
         return this;
      }
      public unsafe Matrix3d SetToMirroring(Plane plMirror)
      {
         Module1.AstGeomMatrix3d_setToMirroring(m_pNative, plMirror.Native);
         return this;
      }
      /// <summary>
      /// The eight values must stay in this order: from-origin, from X/Y/Z axes, to-origin, then to
      /// X/Y/Z axes.
      /// </summary>
      public unsafe Matrix3d SetToAlignCoordSys(Point3d ptFromOrigin, Vector3d vFromXAxis, Vector3d vFromYAxis, Vector3d vFromZAxis, Point3d ptToOrigin, Vector3d vToXAxis, Vector3d vToYAxis, Vector3d vToZAxis)
      {
         Module1.AstGeomMatrix3d_setToAlignCoordSys(m_pNative, ptFromOrigin.Native, vFromXAxis.Native, vFromYAxis.Native, vFromZAxis.Native, ptToOrigin.Native, vToXAxis.Native, vToYAxis.Native, vToZAxis.Native);
         return this;
      }
      /// <summary>
      /// Two overloads feed the native setToPlaneToWorld with either a whole plane or only a normal
      /// vector.
      /// </summary>
      public unsafe Matrix3d SetToPlaneToWorld(Plane plane)
      {
         Module1.AstGeomMatrix3d_setToPlaneToWorld(m_pNative, plane.Native);
         return this;
      }
      public unsafe Matrix3d SetToPlaneToWorld(Vector3d vNormal)
      {
         Module1.AstGeomMatrix3d_setToPlaneToWorld(m_pNative, vNormal.Native);
         return this;
      }
      /// <summary>
      /// Returns the native scale value directly.
      /// </summary>
      public unsafe double GetScale()
      {
         return Module1.AstGeomMatrix3d_scale(m_pNative);
      }
      #region Native support
      /// <summary>
      /// Native pointer to C++ part.
      /// </summary>
      public unsafe AstGeomMatrix3d* Native
      {
         get { return m_pNative; }
         // Assigns into the existing native matrix and leaves m_pNative pointing where it was.
         set { Module1.AstGeomMatrix3d_assign(m_pNative, value); }
      }
      #endregion
      #region Dispose functionality
      protected virtual void Dispose(bool disposing)
      {
         if (disposing == true)
            ReleaseNative();
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      #endregion
   }
   public partial class Extents : IDisposable
   {
      /// <summary>
      /// Native extents object that every member mutates or queries. It is never reassigned here.
      /// </summary>
      unsafe AstGeomExtents* m_pNative = null;
      /// <summary>
      /// Passes the vertex info's native pointer and the two points to the native extend. Like the
      /// other Extend overloads, it returns nothing and cannot be chained.
      /// </summary>
      public unsafe void Extend(VertexInfo nfo, Point3d startPoint, Point3d endPoint)
      {
         Module1.AstGeomExtents_extend(m_pNative, nfo.Native, startPoint.Native, endPoint.Native);
      }
      /// <summary>
      /// Reads the other extents' private pointer directly. A null ext throws
      /// NullReferenceException before the native call.
      /// </summary>
      public unsafe void Extend(Extents ext)
      {
         Module1.AstGeomExtents_extend(m_pNative, ext.m_pNative);
      }
      public unsafe void Extend(double dX, double dY, double dZ)
      {
         Module1.AstGeomExtents_extend(m_pNative, dX, dY, dZ);
      }
      public unsafe void Extend(Point3d pnt)
      {
         Module1.AstGeomExtents_extend(m_pNative, pnt.Native);
      }
      /// <summary>
      /// Grows or shrinks by value in place, with no sign check here.
      /// </summary>
      public unsafe void Inflate(double value)
      {
         Module1.AstGeomExtents_inflate(m_pNative, value);
      }
      public unsafe Extents Set(Point3d point1, Point3d point2)
      {
         Module1.AstGeomExtents_set(m_pNative, point1.Native, point2.Native);
         return this;
      }
      /// <summary>
      /// Takes minimum x, y, z followed by maximum x, y, z. For example, Set(0, 0, 0, 1, 2, 3)
      /// spans 1 by 2 by 3.
      /// </summary>
      public unsafe Extents Set(double minX, double minY, double minZ, double maxX, double maxY, double maxZ)
      {
         Module1.AstGeomExtents_set(m_pNative, minX, minY, minZ, maxX, maxY, maxZ);
         return this;
      }
      /// <summary>
      /// Builds the extents from a base point and three direction vectors, and returns this.
      /// </summary>
      public unsafe Extents Set(Point3d @base, Vector3d dir1, Vector3d dir2, Vector3d dir3)
      {
         Module1.AstGeomExtents_set(m_pNative, @base.Native, dir1.Native, dir2.Native, dir3.Native);
         return this;
      }
      /// <summary>
      /// Returns the native int rather than a bool. Callers must compare it against the native
      /// convention.
      /// </summary>
      public unsafe int Contains(Point3d point)
      {
         return Module1.AstGeomExtents_contains(m_pNative, point.Native);
      }
      /// <summary>
      /// The int result comes straight from native code. IsInsideOrIntersecting below returns the
      /// same kind of value.
      /// </summary>
      public unsafe int IsDisjoint(Extents block)
      {
         return Module1.AstGeomExtents_isDisjoint(m_pNative, block.m_pNative);
      }
      /// <summary>
      /// Transforms the extents in place. There is no return value to chain.
      /// </summary>
      public unsafe void TransformBy(Matrix3d matrix)
      {
         Module1.AstGeomExtents_transformBy(m_pNative, matrix.Native);
      }
      public unsafe int IsInsideOrIntersecting(Extents block)
      {
         return Module1.AstGeomExtents_isInsideOrIntersecting(m_pNative, block.m_pNative);
      }
      /// <summary>
      /// Wraps the native result in a new Point3d on every read.
      /// </summary>
      public unsafe Point3d MinPoint
      {
         get
         {
            return new Point3d(Module1.AstGeomExtents_minPoint(m_pNative));
         }
      }
      public unsafe Point3d MaxPoint
      {
         get
         {
            return new Point3d(Module1.AstGeomExtents_maxPoint(m_pNative));
         }
      }
      /// <summary>
      /// Exposed as an int, not a bool, exactly as the native call returns it.
      /// </summary>
      public unsafe int IsValid
      {
         get
         {
            return Module1.AstGeomExtents_isValid(m_pNative);
         }
      }

      #region Native support
      /// <summary>
      /// Native pointer to C++ part.
      /// </summary>
      public unsafe AstGeomExtents* Native
      {
         get { return m_pNative; }
         set { Module1.AstGeomExtents_assign(m_pNative, value); }
      }
      #endregion

      #region Dispose functionality
      protected virtual void Dispose(bool disposing)
      {
         // Only the disposing path releases the native object. With disposing false nothing is
         // freed here.
         if (disposing == true)
            // release managed objects
            ReleaseNative();
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      #endregion
   }
   public partial class LineSeg3d : Curve3d
   {
      /// <summary>
      /// Casts the inherited Curve3d pointer to a line segment, sets it from two end points and
      /// returns this.
      /// </summary>
      public unsafe LineSeg3d Set(Point3d ptStart, Point3d ptEnd)
      {
         Module1.AstGeomLineSeg3d_set((AstGeomLineSeg3d*)m_pNative, ptStart.Native, ptEnd.Native);
         return this;
      }
      /// <summary>
      /// Defines the segment from a start point and a direction vector through a separate native
      /// overload.
      /// </summary>
      public unsafe LineSeg3d Set(Point3d ptStart, Vector3d vDir)
      {
         Module1.AstGeomLineSeg3d_set((AstGeomLineSeg3d*)m_pNative, ptStart.Native, vDir.Native);
         return this;
      }
      /// <summary>
      /// Creates a new Point3d from the native start point on every read.
      /// </summary>
      public unsafe Point3d StartPoint
      {
         get
         {
            return new Point3d(Module1.AstGeomLineSeg3d_startPoint((AstGeomLineSeg3d*)m_pNative));
         }
      }
      public unsafe Point3d EndPoint
      {
         get
         {
            return new Point3d(Module1.AstGeomLineSeg3d_endPoint((AstGeomLineSeg3d*)m_pNative));
         }
      }
      #region Native support
      /// <summary>
      /// Native pointer to C++ part.
      /// </summary>
      public new unsafe AstGeomLineSeg3d* Native
      {
         // Reinterprets the base pointer as a line segment. This is only meaningful when the
         // native object is one.
         get { return (AstGeomLineSeg3d*)m_pNative; }
         // Assigns into the existing native segment without changing the inherited pointer.
         set { Module1.AstGeomLineSeg3d_assign((AstGeomLineSeg3d*)m_pNative, value); }
      }
      #endregion

      #region Dispose functionality
      /// <summary>
      /// Has the same structure as CompositeCurve3d.Dispose: base.Dispose(true) runs in the finally
      /// even if ReleaseNative throws, and the non-disposing path only notifies the base.
      /// </summary>
      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose(bool disposing)
      {
         if (disposing == true)
            try
            {
               ReleaseNative();
            }
            finally
            {
               base.Dispose(true);
            }
         // release unmanged objects
         else
            base.Dispose(false);
      }
      #endregion

   }
}
