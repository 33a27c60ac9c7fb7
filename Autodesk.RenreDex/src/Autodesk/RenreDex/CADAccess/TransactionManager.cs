/*
 * Exposes the start, end and cancel transaction calls as bools, reporting true for any nonzero
 * integer the underlying call returns and false for zero.
 */
namespace Autodesk.RenreDex.CADAccess
{
    public partial class TransactionManager
    {
        public static bool startTransaction()
        {
            return 0 != StartTransaction();
        }

        public static bool endTransaction()
        {
            return 0 != EndTransaction();
        }

        public static bool cancelTransaction()
        {
            return 0 != CancelTransaction();
        }
    }
}
