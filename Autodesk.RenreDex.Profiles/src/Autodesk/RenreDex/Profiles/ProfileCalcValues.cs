using System;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.Profiles
{
	/// <summary>
	/// Calculation data of a generic profile.
	/// </summary>
	public partial class ProfileCalcValues : IDisposable
	{
		#region Constants

		#endregion // Constants

		#region Enumerations


		#endregion // Enumerations

		#region Structures

		#endregion // Structures

		#region Data members
		/// <summary>
		/// Owned pointer to the native calculation block; set once by the constructor and released
		/// only through Dispose(true).
		/// </summary>
		private unsafe AstProfCalcVal* m_pNative;
		#endregion // Data members

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public unsafe ProfileCalcValues()
		{
			m_pNative = CreateNative();
		}
		#endregion // Constructors

		#region Properties
		/// <summary>
		/// Area of profile feature in current UCS.
		/// </summary>
		public unsafe double A
		{
			get
			{
				// A is stored as the first double of the native block, so this reads the leading 8
				// bytes directly; the layout must keep A at offset zero.
				return *(double*)(m_pNative);
			}
			set
			{
				*(double*)(m_pNative) = value;
			}
		}
		/// <summary>
		/// Native calculation data.
		/// </summary>
		public unsafe AstProfCalcVal* Native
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

			// Finalization is suppressed, so native memory is freed only when Dispose is called
			// explicitly.
			Dispose(true); GC.SuppressFinalize(this);
		}
		#endregion // Other
	}
}
