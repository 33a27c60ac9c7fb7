namespace Autodesk.RenreDex.CADLink.Database
{
  public partial class ObjectId
  {
    /// <summary>
    /// Allocates a null native identifier, so the Native setter has memory to copy into.
    /// </summary>
    public unsafe ObjectId()
    {
      m_pNative = (GcDbObjectId*)CADLinkManagedWrappers.@new(8UL);
    }
  }
}
