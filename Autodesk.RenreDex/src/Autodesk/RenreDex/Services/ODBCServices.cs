/*
 * Declares the Services namespace with an empty ODBCServices class.
 */
namespace Autodesk.RenreDex.Services
{
    public class ODBCServices
    {
    }
}
