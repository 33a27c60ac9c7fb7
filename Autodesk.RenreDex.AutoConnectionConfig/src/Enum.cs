/*
 * Declares dialog exit codes and numbered tree levels.
 */
using System.Windows.Forms;

namespace Autodesk.RenreDex.AutoConnectionConfig
{
    public enum ExitStatus
    {
        eOk = 1,
        /// <summary>
        /// Cancel is zero, so a default ExitStatus means cancel.
        /// </summary>
        eCancel = 0,
        eUseConfiguration = 2
    }
    public enum eTreeLevel
    {
        kRoot = 0,        
        kGeneral = 1,
        kProfile = 2,
        kCategory = 3,
        kConfiguration = 4
    }
}
