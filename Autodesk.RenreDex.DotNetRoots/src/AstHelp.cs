using System;
using System.Windows.Forms;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;

namespace Autodesk.RenreDex.DotNetRoots
{
    public class AstHelp
    {
        public AstHelp()
        {
        }

        /// <summary>
        /// This method shows the help by providing a search key set in the parent control
        /// </summary>
        /// <param name="parent">The Parent Control/Windows Form</param>
        /// <param name="searchKey">A string that contains an key used to find data in the Help/HelpContext table</param>
        public static void showHelp(Control parent, String searchKey)
        {
            string _chmFilePath;
            long _searchID;
            // Get Help data (the chm file name and the id in that file)
            AstorBase.Instance.getHelpData(searchKey, out _searchID, out _chmFilePath);

            // The default help id (if the id was not found in the table)...this is a simple help page (it should never be dispayed)
            if (_searchID <= 0)
            {
                // A missing or non-positive id is replaced by topic 10000, so the help viewer
                // still opens on a fixed page instead of failing.
                _searchID = 10000;
            }

            // Build the path to the Help/Hs Viewer file
            String fullPathHelpFile = System.IO.Path.Combine(AstRegistry.RenreDexDataPath ?? "", "Shared", "Help", _chmFilePath);

            // Display the Help page
            try
            {
                // Errors from the help viewer are swallowed, so a missing help file makes the help
                // request do nothing rather than crash the dialog.
                Help.ShowHelp(parent, fullPathHelpFile, HelpNavigator.TopicId, _searchID.ToString());
            }
            catch (Exception)
            {
            }
        }
    }
}
