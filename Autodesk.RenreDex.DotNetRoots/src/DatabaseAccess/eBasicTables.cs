namespace Autodesk.RenreDex.DotNetRoots.DatabaseAccess
{
    /// <summary>
    /// IDs of the basic tables in PreferredSizesTables.
    /// </summary>
    public enum eBasicTables
    {
        kProfileMasterTable = 1,
        kProfileSubtypes = 2,
    }

    /// <summary>
    /// Column names of the bolt tables; each member's name is the column's name.
    /// </summary>
    public static class BoltsDistances
    {
        public enum relationships { Diameter, HoleTolerance, along, across, Description }
    }

    public static class BoltsNamesAndIDs
    {
        public enum relationships { Diameter }
    }

    public static class SetNutsBolts
    {
        public enum relationships { Standard, Material, Diameter, Height, NumberOfCorners, OutsideDiameter, Name, Weight, OwnerText, ItemNumber, Source, Type }
    }
}
