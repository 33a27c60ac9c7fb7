namespace Autodesk.RenreDex.ConstructionTypes
{
  public partial class AtomicElement
  {
    /// <summary>
    /// The position number of the main part this element belongs to, at the given assembly level.
    /// </summary>
    public unsafe string GetMainPartPositionNumber(eAssemblyLocation level, string reserved)
    {
      ASAPI.FilerObject* pFO = m_pFilerObject;
      return pFO == null ? null : ASAPI.Module1.AtomicElement_getMainPartPositionNumber((ASAPI.AtomicElement*)pFO, (int)level, reserved);
    }

    /// <summary>
    /// How many parts in the model carry this element's position number; -1 without a native object.
    /// </summary>
    public unsafe int GetQuantityInModel(eSingpartState singlePartState, eAssemblyLocation level, string reserved)
    {
      ASAPI.FilerObject* pFO = m_pFilerObject;
      return pFO == null ? -1 : ASAPI.Module1.AtomicElement_getQuantityInModel((ASAPI.AtomicElement*)pFO, (int)singlePartState, (int)level);
    }
  }
}
