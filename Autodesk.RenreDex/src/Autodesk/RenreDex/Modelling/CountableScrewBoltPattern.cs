/*
 * Base wrapper for screw bolt patterns described by counts and spacings along X and Y, deriving
 * from ScrewBoltPattern. Its constructors are protected, so only derived classes create instances.
 * Counts and spacings are read and written on the native object in m_pFilerObject, while Length
 * and Height are read-only. Every accessor skips the native call when that pointer is null, and
 * the getters then return a fallback value.
 */
namespace Autodesk.RenreDex.Modelling
{
  public class CountableScrewBoltPattern : ScrewBoltPattern
  {
    public override eObjectType Type()
    {
      return eObjectType.kCountableScrewBoltPattern;
    }

    public override bool IsKindOf(eObjectType objType)
    {
      if (objType == eObjectType.kCountableScrewBoltPattern)
        return true;
      return base.IsKindOf(objType);
    }

    /// <summary>
    /// Protected, so it only runs as part of a derived class, which passes in the native object to
    /// wrap.
    /// </summary>
    protected unsafe CountableScrewBoltPattern(ASAPI.FilerObject* pTrueObj)
      : base(pTrueObj)
    {
    }

    protected CountableScrewBoltPattern()
    {
    }

    public unsafe int CountX
    {
      get
      {
        // Count getters fall back to -1 when detached, unlike the spacing and size getters, which
        // fall back to 0.0.
        int countX = -1;
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        if (gbFilerObject != null)
          countX = Module1.CountableScrewBoltPattern_getCountX((ASAPI.CountableScrewBoltPattern*) gbFilerObject);
        return countX;
      }
      set
      {
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        // On a detached wrapper the value is not stored anywhere, so a later read still gives -1.
        if (gbFilerObject == null)
          return;
        Module1.CountableScrewBoltPattern_setCountX((ASAPI.CountableScrewBoltPattern*) gbFilerObject, value);
      }
    }

    public unsafe int CountY
    {
      get
      {
        int countY = -1;
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        if (gbFilerObject != null)
          countY = Module1.CountableScrewBoltPattern_getCountY((ASAPI.CountableScrewBoltPattern*) gbFilerObject);
        return countY;
      }
      set
      {
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        if (gbFilerObject == null)
          return;
        Module1.CountableScrewBoltPattern_setCountY((ASAPI.CountableScrewBoltPattern*) gbFilerObject, value);
      }
    }

    public unsafe double SpacingX
    {
      get
      {
        // Falls back to 0.0 when detached, the same as SpacingY, Length and Height.
        double spacingX = 0.0;
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        if (gbFilerObject != null)
          spacingX = Module1.CountableScrewBoltPattern_getSpacingX((ASAPI.CountableScrewBoltPattern*) gbFilerObject);
        return spacingX;
      }
      set
      {
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        if (gbFilerObject == null)
          return;
        Module1.CountableScrewBoltPattern_setSpacingX((ASAPI.CountableScrewBoltPattern*) gbFilerObject, value);
      }
    }

    public unsafe double SpacingY
    {
      get
      {
        double spacingY = 0.0;
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        if (gbFilerObject != null)
          spacingY = Module1.CountableScrewBoltPattern_getSpacingY((ASAPI.CountableScrewBoltPattern*) gbFilerObject);
        return spacingY;
      }
      set
      {
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        if (gbFilerObject == null)
          return;
        Module1.CountableScrewBoltPattern_setSpacingY((ASAPI.CountableScrewBoltPattern*) gbFilerObject, value);
      }
    }

    /// <summary>
    /// No setter: length is whatever the native object reports, or 0.0 when detached.
    /// </summary>
    public unsafe double Length
    {
      get
      {
        double length = 0.0;
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        if (gbFilerObject != null)
          length = Module1.CountableScrewBoltPattern_getLength((ASAPI.CountableScrewBoltPattern*) gbFilerObject);
        return length;
      }
    }

    /// <summary>
    /// Read-only like Length; only the native object supplies the value.
    /// </summary>
    public unsafe double Height
    {
      get
      {
        double height = 0.0;
        ASAPI.FilerObject* gbFilerObject = this.m_pFilerObject;
        if (gbFilerObject != null)
          height = Module1.CountableScrewBoltPattern_getHeight((ASAPI.CountableScrewBoltPattern*) gbFilerObject);
        return height;
      }
    }

    protected override void Dispose(bool n)
    {
      if (n)
      {
        // No fields of its own to free; the finally block makes base disposal run with true.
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
