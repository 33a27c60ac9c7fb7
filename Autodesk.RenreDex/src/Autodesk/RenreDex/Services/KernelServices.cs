/*
 * BOMSummaryInfo is a plain holder of piece and fastener counts and weights, all zeroed by its
 * constructor; KernelServices exposes two static queries that return the native integer result
 * unchanged.
 */
using Autodesk.RenreDex.CADAccess;

namespace Autodesk.RenreDex.Services
{
	public class BOMSummaryInfo
	{
		public int TotalQuantityOfUniquePieces;
		public int TotalQuantityOfAllPieces;
		public int TotalQuantityOfUniqueFasteners;
		public int TotalOfAllFasteners;
		public double TotalWeightOfManufacturedPieces;
		public double TotalWeightOfSuppliedParts;

		public BOMSummaryInfo()
		{
			this.TotalQuantityOfUniquePieces = 0;
			this.TotalQuantityOfAllPieces = 0;
			this.TotalQuantityOfUniqueFasteners = 0;
			this.TotalOfAllFasteners = 0;
			this.TotalWeightOfManufacturedPieces = 0.0;
			this.TotalWeightOfSuppliedParts = 0.0;
		}
	}

	#region KernelServices

	public partial class KernelServices
	{
		unsafe public static int IsNumberingUpToDate()
		{
			// No conversion to bool is made, so callers compare the returned int themselves;
			// ModelWasSaved behaves the same way.
			return KernelServices.ASTIsNumberingUpToDate();
		}

		unsafe public static int ModelWasSaved()
		{
			return KernelServices.ASIModelWasSaved();
		}
	}

	#endregion
}
