using System;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.Profiles
{
	/// <summary>
	/// Dstv data of a profile.
	/// </summary>
	public partial class ProfileDSTVValues : IDisposable
	{
		#region Constants

		#endregion // Constants

		#region Enumerations

		/// <summary>
		/// Enumeration of DSTV typs
		/// </summary>
		public enum eDSTVType
		{
			/// <summary>
			/// kUndefined
			/// </summary>
			kUndefined = -1,
			/// <summary>
			/// I-section profile
			/// </summary>
			kI = 0,
			/// <summary>
			/// L-section profile
			/// </summary>
			kL = 1,
			/// <summary>
			/// U-section profile
			/// </summary>
			kU = 2,
			/// <summary>
			/// B-section profile
			/// </summary>
			kB = 3,
			/// <summary>
			/// RU-section profile (Rounded U section profile)
			/// </summary>
			kRU = 4,
			/// <summary>
			/// RO-section profile (Rounded square or rectangular hollow section profile)
			/// </summary>
			kRO = 5,
			/// <summary>
			/// M-section profile (I-shaped profile)
			/// </summary>
			kM = 6,
			/// <summary>
			/// C-section profile (C-shaped profile)
			/// </summary>
			kC = 7,
			/// <summary>
			/// T-section profile (T-shaped profile)
			/// </summary>
			kT = 8,
			/// <summary>
			/// Z-section profile (axis symmetrical Z profile)
			/// </summary>
			kZ = 9,
			/// <summary>
			/// KA-section profile (square hollow section profile)
			/// </summary>
			kKA = 10,
			/// <summary>
			/// KF-section profile (vertically rectangular hollow section profile)
			/// </summary>
			kKF = 11,
			/// <summary>
			/// KQ-section profile (horizontally rectangular hollow section profile)
			/// </summary>
			kKQ = 12,
			/// <summary>
			/// KCC-section profile (channel end section profile)
			/// </summary>
			kCCS = 13,
			/// <summary>
			/// PL1-section profile (rectangular plate profile)
			/// </summary>
			kPL1 = 14,
			/// <summary>
			/// PL2-section profile (parallelogram plate profile)
			/// </summary>
			kPL2 = 15,
			/// <summary>
			/// SO-section profile (concrete profile)
			/// </summary>
			kSO = 16,
			/// <summary>
			/// CSE-section profile (channel saddle end section profile)
			/// </summary>
			kCSE = 17,
			/// <summary>
			/// UNF-section profile (printer tray formed section)
			/// </summary>
			kUNF = 18,
			/// <summary>
			/// CEx-section profile (Circular arc I beams)
			/// </summary>
			kCEx = 19,
		}
		#endregion // Enumerations

		#region Structures

		#endregion // Structures

		#region Data members
		/// <summary>
		/// Owned pointer to the native DSTV block; every dimension getter below reads through it
		/// and must not run after Dispose.
		/// </summary>
		private unsafe AstProfTypeDSTVValues* m_pNative;
		#endregion // Data members

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public unsafe ProfileDSTVValues()
		{
			m_pNative = CreateNative();
		}
		#endregion // Constructors

		#region Properties
		/// <summary>
		/// H1 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double H1
		{
			get
			{
				// Each DSTV value is computed by the native engine on every read rather than
				// cached here, so repeated reads cost a native call each.
				return DSTVHeight(m_pNative);
			}
		}
		/// <summary>
		/// H2 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double H2
		{
			get
			{
				return DSTVHeightFl(m_pNative);
			}
		}
		/// <summary>
		/// H3 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double H3
		{
			get
			{
				return DSTVHeightFlWe(m_pNative);
			}
		}
		/// <summary>
		/// B1 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double B1
		{
			get
			{
				return DSTVWidthFl(m_pNative);
			}
		}
		/// <summary>
		/// B2 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double B2
		{
			get
			{
				return DSTVWidthFlOut(m_pNative);
			}
		}
		/// <summary>
		/// B3 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double B3
		{
			get
			{
				return DSTVWidthFlIn(m_pNative);
			}
		}
		/// <summary>
		/// TS dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double TS
		{
			get
			{
				return DSTVThickWe(m_pNative);
			}
		}
		/// <summary>
		/// T1 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double T1
		{
			get
			{
				return DSTVThickFl(m_pNative);
			}
		}
		/// <summary>
		/// TG dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double TG
		{
			get
			{
				return DSTVThickFlIn(m_pNative);
			}
		}
		/// <summary>
		/// C dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double C
		{
			get
			{
				return DSTVC(m_pNative);
			}
		}
		/// <summary>
		/// R1 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double R1
		{
			get
			{
				return DSTVR1(m_pNative);
			}
		}
		/// <summary>
		/// R2 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double R2
		{
			get
			{
				return DSTVR2(m_pNative);
			}
		}
		/// <summary>
		/// R3 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double R3
		{
			get
			{
				return DSTVR3(m_pNative);
			}
		}
		/// <summary>
		/// K dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double K
		{
			get
			{
				return DSTVK(m_pNative);
			}
		}
		/// <summary>
		/// F1 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double F1
		{
			get
			{
				return DSTVF1(m_pNative);
			}
		}
		/// <summary>
		/// F2 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double F2
		{
			get
			{
				return DSTVF2(m_pNative);
			}
		}
		/// <summary>
		/// F3 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double F3
		{
			get
			{
				return DSTVF3(m_pNative);
			}
		}
		/// <summary>
		/// ALPHA_S dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double ALPHA_S
		{
			get
			{
				// ALPHA_S and ALPHA_G are angles returned as doubles, in whatever unit the native
				// engine uses.
				return DSTVAngleS(m_pNative);
			}
		}
		/// <summary>
		/// ALPHA_G dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double ALPHA_G
		{
			get
			{
				return DSTVAngleG(m_pNative);
			}
		}
		/// <summary>
		/// EY dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double EY
		{
			get
			{
				return DSTVEy(m_pNative);
			}
		}
		/// <summary>
		/// EZ dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double EZ
		{
			get
			{
				return DSTVEz(m_pNative);
			}
		}
		/// <summary>
		/// A dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double A
		{
			get
			{
				return DSTVA(m_pNative);
			}
		}
		/// <summary>
		/// G dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double G
		{
			get
			{
				return DSTVG(m_pNative);
			}
		}
		/// <summary>
		/// GH dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double GH
		{
			get
			{
				// GH reads the native H value.
				return DSTVH(m_pNative);
			}
		}
		/// <summary>
		/// U dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double U
		{
			get
			{
				return DSTVU(m_pNative);
			}
		}
		/// <summary>
		/// W1 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double W1
		{
			get
			{
				return DSTVW1(m_pNative);
			}
		}
		/// <summary>
		/// W2 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double W2
		{
			get
			{
				return DSTVW2(m_pNative);
			}
		}
		/// <summary>
		/// W3 dimension according to DSTV standard for profile.
		/// </summary>
		public unsafe double W3
		{
			get
			{
				return DSTVW3(m_pNative);
			}
		}
		/// <summary>
		/// DSTV type according to DSTV standard for profile.
		/// </summary>
		public unsafe eDSTVType DSTVType
		{
			get
			{
				// The native integer is cast without range checks; a value outside eDSTVType still
				// yields an enum value, and kUndefined is -1.
				return (eDSTVType)MapDSTV(m_pNative);
			}
		}

		/// <summary>
		/// <see cref="AstProfTypeDSTVValues">AstProfTypeDSTVValues</see>
		/// </summary>
		public unsafe AstProfTypeDSTVValues* Native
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
			// With disposing false nothing is released, so no finalizer path frees the native
			// block.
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
