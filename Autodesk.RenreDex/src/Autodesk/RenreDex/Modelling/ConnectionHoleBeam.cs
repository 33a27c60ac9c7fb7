/*
 * Managed wrapper for a connection hole feature, deriving from ConnectionHoleFeature, that reads a
 * beam end value and the associated beam from the native object in m_pFilerObject. Both queries
 * skip the native call and return a default when that pointer is null.
 */
namespace Autodesk.RenreDex.Modelling
{
  public class ConnectionHoleBeam : Autodesk.RenreDex.Connection.ConnectionHoleFeature
  {
    public override eObjectType Type()
    {
      return eObjectType.kConnectionHoleBeam;
    }

    public override bool IsKindOf(eObjectType objType)
    {
      if (objType == eObjectType.kConnectionHoleBeam)
        return true;
      return base.IsKindOf(objType);
    }

    public unsafe ConnectionHoleBeam(ASAPI.FilerObject* pNative)
      : base(pNative)
    {
    }

    public ConnectionHoleBeam()
    {
    }

    public unsafe Beam.eEnd GetEnd()
    {
      // Defaults to 3, cast to Beam.eEnd, with no native object; otherwise the native integer is
      // cast as is.
      int end = 3;
      ASAPI.FilerObject* holeBeamFilerObject = this.m_pFilerObject;
      if (holeBeamFilerObject != null)
        end = Module1.ConnectionHoleBeam_getEnd((ASAPI.ConnectionHoleBeam*) holeBeamFilerObject);
      return (Beam.eEnd) end;
    }

    public unsafe Beam GetBeam()
    {
      Beam beam = (Beam) null;
      ASAPI.FilerObject* holeBeamFilerObject = this.m_pFilerObject;
      // The native beam pointer is turned into a managed wrapper by FilerObject.GetFilerObject and
      // then cast to Beam; with no native object the result stays null.
      if (holeBeamFilerObject != null)
        beam = (Beam) CADAccess.FilerObject.GetFilerObject((ASAPI.FilerObject*) Module1.ConnectionHoleBeam_getBeam((ASAPI.ConnectionHoleBeam*) holeBeamFilerObject));
      return beam;
    }

    protected override void Dispose(bool n)
    {
      if (n)
      {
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
