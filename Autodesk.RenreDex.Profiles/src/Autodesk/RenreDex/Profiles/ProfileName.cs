using System;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.Profiles
{
	/// <summary>
	/// Profile name representation class.
	/// </summary>
	public partial class ProfileName : IDisposable
	{
		#region Constants

		#endregion // Constants

		#region Enumerations


		#endregion // Enumerations

		#region Structures

		#endregion // Structures

		#region Data members
		private unsafe AstProfName* m_pNative;
		#endregion // Data members

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public unsafe ProfileName(AstProfName* ntvProfName)
		{
			// Builds a new native name from the given native name; the argument stays owned by the
			// caller.
			m_pNative = CreateNative(ntvProfName);
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public unsafe ProfileName(ProfileName source)
		{
			AstProfName* pSource = source.m_pNative;
			// Copy constructor: a null source throws NullReferenceException before any native
			// call.
			m_pNative = CreateNative(pSource);
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public unsafe ProfileName()
		{
			m_pNative = CreateNative();
		}
		#endregion // Constructors

		#region Operators

		/// <summary>
		/// Test for equality operation
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator ==(ProfileName profNameThis, ProfileName profNameOther)
		{
			// Either operand being null throws NullReferenceException, because the native pointers
			// are read without a null check.
			AstProfName* pOther = profNameOther.m_pNative;
			return IsEqualNative(profNameThis.m_pNative, pOther) != 0;
		}
		/// <summary>
		/// Test for inequality operation
		/// </summary>
		public static bool operator !=(ProfileName profNameThis, ProfileName profNameOther)
		{
			// Defined as the negation of ==, so both always agree.
			return !(profNameThis == profNameOther);
		}
		#endregion // Operators

		#region Properties
		/// <summary>
		/// Native profile name.
		/// </summary>
		public unsafe AstProfName* Native
		{
			get
			{
				return m_pNative;
			}
			set
			{
				// The setter copies the value into the existing native object; the pointer itself
				// never changes, and the caller keeps ownership of value.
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
