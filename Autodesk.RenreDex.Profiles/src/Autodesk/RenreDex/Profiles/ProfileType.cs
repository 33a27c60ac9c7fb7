using System;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.Profiles
{
	/// <summary>
	/// Profile type base class.
	/// </summary>
	public partial class ProfileType : IDisposable
	{
		#region Constants

		#endregion // Constants

		#region Enumerations

		/// <summary>
		/// Enumeration of reference axis values
		/// </summary>
		public enum eRefAxis
		{
			/// <summary>
			/// Values 0–8 form a 3x3 grid, row by row from upper-left to lower-right; 9 is the
			/// contour centre.
			/// </summary>
			kUpperLeft = 0,
			kUpperSys = 1,
			kUpperRight = 2,
			kMidLeft = 3,
			kSysSys = 4,
			kMidRight = 5,
			kLowerLeft = 6,
			kLowerSys = 7,
			kLowerRight = 8,
			kContourCenter = 9,
			/// <summary>
			/// Web variants are the grid value plus 100 (1→101, 4→104, 7→107).
			/// </summary>
			kUpperWeb = 101,
			kSysWeb = 104,
			kLowerWeb = 107,
		}

		/// <summary>
		/// Enumeration of common data types.
		/// </summary>
		public enum eCommonData
		{
			/// <summary>
			/// Profile height.
			/// </summary>
			kHeight = 1,
			/// <summary>
			/// Profile width.
			/// </summary>
			kWidth = 2,
			/// <summary>
			/// Web thickness of all non-circular profiles.
			/// </summary>
			kWeb = 3,
			/// <summary>
			/// Flange thickness of all non-circular profile.
			/// </summary>
			kFlange = 4,
			/// <summary>
			/// Common web-profile radius. ( Fillet )
			/// </summary>
			kRadiusWeb = 5,
			/// <summary>
			/// Common flange-profile radius. ( Fillet )
			/// </summary>
			kRadiusFlange = 6,
			/// <summary>
			/// Angle steel specific values.
			/// </summary>
			kFlangeWx1 = 7,
			/// <summary>
			/// Angle steel specific values.
			/// </summary>
			kFlangeWx2 = 8,
			/// <summary>
			/// Angle steel specific values.
			/// </summary>
			kFlangeWy1 = 9,
			/// <summary>
			/// Angle steel specific values.
			/// </summary>
			kFlangeWy2 = 10,
			/// <summary>
			/// Angle steel specific values.
			/// </summary>
			kFlangeWy3 = 11,
			/// <summary>
			/// Angle steel specific values.
			/// </summary>
			kEx = 12,
			/// <summary>
			/// Angle steel specific values.
			/// </summary>
			kEy = 13,
			/// <summary>
			/// sigma-Profile specific, thickness of the web where the formed radius starts
			/// </summary>
			kExWeb = 14,
			/// <summary>
			/// Inner profile radius. Inner radius is computed as "kRadiusWeb - kWeb"
			/// </summary>
			kRadiusInner = 15,
			/// <summary>
			/// Bottom flange thickness
			/// </summary>
			kFlangeBottom = 16,
			/// <summary>
			/// Bottom flange width
			/// </summary>
			kWidthBottom = 17
		}
		#endregion // Enumerations

		#region Structures

		#endregion // Structures

		#region Data members
		/// <summary>
		/// Pointer to the native extended profile type.
		/// </summary>
		private unsafe AstProfTypeEx* m_pNative;
		#endregion // Data members

		#region Constructors
		#endregion // Constructors

		#region Properties
		/// <summary>
		/// neutral extended profile type.
		/// </summary>
		public unsafe AstProfTypeEx* Native
		{
			get
			{
				return m_pNative;
			}
			set
			{
				// The setter copies into the existing native object rather than replacing the
				// pointer.
				AssignNative(m_pNative, value);
			}
		}
		#endregion // Properties

		#region Other
		/// <summary>
		/// Override this for custom clean-up code in derived types.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				ReleaseNative();
		}
		/// <summary>
		/// Frees the object
		/// </summary>
		public void Dispose()
		{

			Dispose(true); GC.SuppressFinalize(this);
		}
		#endregion // Other
	}
}
