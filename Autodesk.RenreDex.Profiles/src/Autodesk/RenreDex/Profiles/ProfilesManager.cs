using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.Profiles
{
	/// <summary>
	/// Profiles structure/type manager.
	/// </summary>
	public partial class ProfilesManager
	{
		#region Constants

		#endregion // Constants

		#region Enumerations


		#endregion // Enumerations

		#region Structures

		#endregion // Structures

		#region Constructor
		#endregion // Constructor

		#region Static methods

		/// <summary>
		/// Obtains a profile type as the default value for a given class. If none is defined yet, the first
		/// one on the profile catalog is returned.
		/// </summary>
		/// <param name="strClassName">[In] Name of the class for which the profile is to be returned.</param>
		/// <returns>The default profile type for the class. 
		/// Note: If no profiles of the requested type exist, an invalid profile type is returned. 
		/// </returns>
		public static ProfileName GetDynProfTypeAsDefault(string strClassName)
		{
			// Defaults to metric and passes 0 as the third argument of the full overload.
			ProfileName result = ProfilesManager.GetDynProfTypeAsDefault(strClassName, true, 0);
			return result;
		}
		/// <summary>
		/// Obtains a profile type as the default value for a given class. If none is defined yet, the first
		/// one on the profile catalog is returned.
		/// </summary>
		/// <param name="strClassName">[In] Name of the class for which the profile is to be returned.</param>
		/// <param name="bMetric">[In] Metric/Imperial switch for which standard the profile is to be returned.</param>
		/// <returns>The default profile type for the class. 
		/// Note: If no profiles of the requested type exist, an invalid profile type is returned. 
		/// </returns>
		public static ProfileName GetDynProfTypeAsDefault(string strClassName, [MarshalAs(UnmanagedType.U1)] bool bMetric)
		{
			// Passes 0 as the third argument; an invalid name may come back, so callers should
			// check the result.
			ProfileName result = ProfilesManager.GetDynProfTypeAsDefault(strClassName, bMetric, 0);
			return result;
		}

		#endregion // Static methods
	}
}
