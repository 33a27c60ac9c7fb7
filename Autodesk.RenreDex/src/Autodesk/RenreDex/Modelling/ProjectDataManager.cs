/*
 * Fetches native project data, either from the parameterless native call or for a given open
 * database, and wraps each result in a new ProjectData.
 */
namespace Autodesk.RenreDex.Modelling
{
    using Autodesk.RenreDex.DocumentManagement;

    public class ProjectDataManager
    {
        public ProjectDataManager()
        {
        }

        public static unsafe ProjectData GetProjectData()
        {
            ProjectData projectData = new ProjectData();
            projectData.SetNative(NativeMethods.ProjectDataManager_GetProjectData());
            return projectData;
        }

        /// <summary>
        /// The database pointer comes from pFromDatabase.GetDatabase(). A null native result leaves
        /// the wrapper holding null.
        /// </summary>
        public static unsafe ProjectData GetProjectData(OpenDatabase pFromDatabase)
        {
            ProjectData projectData = new ProjectData();
            projectData.SetNative(NativeMethods.ProjectDataManager_GetProjectData(pFromDatabase.GetDatabase()));
            return projectData;
        }
    }
}
