/*
 * Holds a native derived-document pointer together with document type and subtype enums; the
 * pointer is set at construction or through SetNative and read back through GetNative.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.DerivedDocuments
{
	public class DerivedDocument : IDisposable
	{
		public enum eDocType
		{
			kDetail,
			kBOM,
			kNC,
			kAll
		}

		public enum eDocSubType
		{
			kDStV,
			kDSTVExtension,
			kOtherNC,
			kNone,
			kAllSub
		}

		public unsafe DerivedDocument(AstDerivedDocument* pNative)
		{
			this.m_pNative = pNative;
		}

		private unsafe DerivedDocument()
		{
			this.m_pNative = null;
		}

		unsafe public void SetNative(AstDerivedDocument* pNative)
		{
			this.m_pNative = pNative;
		}

		unsafe public AstDerivedDocument* GetNative()
		{
			return this.m_pNative;
		}

		/// <summary>
		/// Empty, so Dispose only suppresses finalization and leaves the native pointer untouched.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool n)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe AstDerivedDocument* m_pNative;
	}
}
