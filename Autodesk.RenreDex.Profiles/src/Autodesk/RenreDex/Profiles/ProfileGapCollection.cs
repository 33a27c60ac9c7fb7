using System;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.Profiles
{
	/// <summary>
	/// Gap and Radius collection
	/// </summary>
	public partial class ProfileGapCollection : IDisposable
	{
		#region Constants

		#endregion // Constants

		#region Enumerations

		/// <summary>
		/// Enumeration of gap mode
		/// </summary>
		public enum eGapMode
		{
			/// <summary>
			/// No gaps
			/// </summary>
			kNone = 0,
			/// <summary>
			/// general (=typical) radius
			/// </summary>
			kGeneral = 1,
			/// <summary>
			/// gap between inside of outer flange and outer edge of web
			/// </summary>
			kFlangeOut = 2,
			/// <summary>
			/// gap between outside of the web and start/end of its radius
			/// </summary>
			kWeb = 3,
			/// <summary>
			/// gap between outside of the inner flange and start/end of inner flange
			/// </summary>
			kFlangeIn = 4,
			/// <summary>
			/// gap between face and start/end of radius.
			/// </summary>
			kFace = 10,
			/// <summary>
			/// kFlangeOut=kWeb=kFlangeIn
			/// </summary>
			kEqual = 11,
			/// <summary>
			/// kFlangeOut=kWeb=kFlangeIn, kFace is different.
			/// </summary>
			kEqualButFace = 12,
			/// <summary>
			/// kFlangeOut=kWeb=kFlangeIn, kFlangeOut and kFlangeIn have all value zero,while kFace is divied equally 
			/// between kFlangeOut/kWeb/kFlangeIn.
			/// </summary>
			kEqualButFaceAside = 13,
			/// <summary>
			/// kFlangeIn != kWeb != kFlangeOut
			/// </summary>
			kUnequal = 21,
			/// <summary>
			/// kFlangeIn != kWeb != kFlangeOut, and kFace is different
			/// </summary>
			kUnequalAndFace = 22,
		}
		#endregion // Enumerations

		#region Structures

		#endregion // Structures

		#region Data members
		/// <summary>
		/// Owned pointer to the native gap collection; all gap queries go through it.
		/// </summary>
		private unsafe AstProfGapCollection* m_pNative;
		#endregion // Data members

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public unsafe ProfileGapCollection(double dGeneral, double dFace)
		{
			// With only general and face values, the remaining gap slots are set by the native
			// constructor.
			m_pNative = CreateNative(dGeneral, dFace);
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public unsafe ProfileGapCollection(double dGeneral, double dFace, double dFlOut, double dFlIn, double dWeb)
		{
			m_pNative = CreateNative(dGeneral, dFace, dFlOut, dFlIn, dWeb);
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public unsafe ProfileGapCollection(double dGeneral)
		{
			m_pNative = CreateNative(dGeneral);
		}
		#endregion // Constructors

		#region Methods

		/// <summary>
		/// Applies a gap value, but only after limiting it to the corresponding straight length
		/// given the specified web/flange lengths.
		/// </summary>
		public unsafe void LimitTo(double dFlIn, double dWeb)
		{
			// Limiting is done in place on the native collection, so later GetGap calls return the
			// limited values.
			LimitTo(m_pNative, dFlIn, dWeb);
		}
		/// <summary>
		/// Returns a gap value based on the type of the object and tthe prevailing gap mode.
		/// </summary>
		public unsafe double GetGap()
		{
			// The parameterless overload always queries kGeneral.
			return GetGap(m_pNative, (int)eGapMode.kGeneral);
		}
		/// <summary>
		/// Returns a gap value based on the type of the object and tthe prevailing gap mode.
		/// </summary>
		public unsafe double GetGap(eGapMode mode)
		{
			return GetGap(m_pNative, (int)mode);
		}
		#endregion // Methods

		#region Properties
		/// <summary>
		/// Gap mode of the collection.
		/// </summary>
		public unsafe eGapMode Mode
		{
			get
			{
				// Casts the native mode integer directly; the enum values are not contiguous (0–4,
				// 10–13, 21–22), so new native modes must be mirrored here.
				return (ProfileGapCollection.eGapMode)GetMode(m_pNative);
			}
		}

		/// <summary>
		/// <see cref="AstProfGapCollection">AstProfGapCollection</see>
		/// </summary>
		public unsafe AstProfGapCollection* Native
		{
			get
			{
				return m_pNative;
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
