/*
 * Holds a pointer to native project data that ProjectDataManager fills in through SetNative;
 * nothing here frees it.
 */
namespace Autodesk.RenreDex.Modelling
{
    public class ProjectData
    {
        private unsafe ASAPI.ProjectData* m_pNative;

        /// <summary>
        /// Starts detached with a null pointer until SetNative is called.
        /// </summary>
        public unsafe ProjectData()
        {
            this.m_pNative = null;
        }

        public unsafe ASAPI.ProjectData* GetNative() => 
            this.m_pNative;

        public unsafe void SetNative(ASAPI.ProjectData* pNative)
        {
            this.m_pNative = pNative;
        }

        /// <summary>
        /// Field ids run from 0 to 14; kMAXPROJECTDATA (15) is one past the highest.
        /// </summary>
        public enum eID
        {
            kBuilding = 3,
            kBuilding_place = 4,
            kClient = 2,
            kConstruction_date = 8,
            kContractor = 5,
            kDrawer = 9,
            kMAXPROJECTDATA = 15,
            kOrder_date = 6,
            kProject = 0,
            kProject_Nr = 1,
            kTech_designer = 7,
            kUserAttr1 = 10,
            kUserAttr2 = 11,
            kUserAttr3 = 12,
            kUserAttr4 = 13,
            kUserAttr5 = 14
        }
    }
}
