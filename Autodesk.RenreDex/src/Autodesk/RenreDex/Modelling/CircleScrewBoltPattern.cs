/*
 * Managed wrapper for a circular screw bolt pattern, deriving from ScrewBoltPattern, that reads
 * and writes a radius and a screw count on the native object. Each accessor casts m_pFilerObject
 * to the circle pattern type and calls the matching native getter or setter. With no native
 * object, getters return a fallback and setters do nothing.
 */
namespace Autodesk.RenreDex.Modelling
{
  public class CircleScrewBoltPattern : ScrewBoltPattern
  {
    public override eObjectType Type()
    {
      return eObjectType.kCircleScrewBoltPattern;
    }

    public override bool IsKindOf(eObjectType objType)
    {
      if (objType == eObjectType.kCircleScrewBoltPattern)
        return true;
      return base.IsKindOf(objType);
    }

    public unsafe CircleScrewBoltPattern(ASAPI.FilerObject* pTrueObj)
      : base(pTrueObj)
    {
    }

    public CircleScrewBoltPattern()
    {
    }

    public unsafe double Radius
    {
      get
      {
        // Falls back to 0.0 when no native object is attached, so a detached pattern reads as zero
        // radius.
        double radius = 0.0;
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        if (gbFilerObject != null)
          radius = Module1.CircleScrewBoltPattern_getRadius((ASAPI.CircleScrewBoltPattern*) gbFilerObject);
        return radius;
      }
      set
      {
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        if (gbFilerObject == null)
          return;
        Module1.CircleScrewBoltPattern_setRadius((ASAPI.CircleScrewBoltPattern*) gbFilerObject, value);
      }
    }

    public unsafe int NumberOfScrews
    {
      get
      {
        // The fallback is -1 rather than 0, so a detached wrapper can be told apart from a pattern
        // reporting zero screws.
        int numberOfScrews = -1;
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        if (gbFilerObject != null)
          numberOfScrews = Module1.CircleScrewBoltPattern_getNumberOfScrews((ASAPI.CircleScrewBoltPattern*) gbFilerObject);
        return numberOfScrews;
      }
      set
      {
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        if (gbFilerObject == null)
          return;
        Module1.CircleScrewBoltPattern_setNumberOfScrews((ASAPI.CircleScrewBoltPattern*) gbFilerObject, value);
      }
    }

    protected override void Dispose(bool n)
    {
      if (n)
      {
        // No fields of its own to free; the finally block still runs base disposal.
        try
        {
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
        base.Dispose(false);
    }
  }
}
