using Autodesk.RenreDex.Geometry;

namespace Autodesk.RenreDex.Modelling
{
  public partial class Beam
  {
    /// <summary>
    /// Provides information on how to saw a beam; 0 : ok, -1 : general error.
    /// </summary>
    public unsafe int GetSawInformation(out double sawLength, out double flangeAngleAtStart, out double webAngleAtStart,
                                        out double flangeAngleAtEnd, out double webAngleAtEnd, int bIsRUROProfile, int reserved)
    {
      double* values = stackalloc double[5];
      int res = -1;
      if (m_pFilerObject != null)
        res = ASAPI.Module1.Beam_getSawInformation((ASAPI.Beam*)m_pFilerObject, values, bIsRUROProfile, reserved);
      sawLength = values[0];
      flangeAngleAtStart = values[1];
      webAngleAtStart = values[2];
      flangeAngleAtEnd = values[3];
      webAngleAtEnd = values[4];
      return res;
    }

    /// <summary>
    /// The physical arc of a bent beam's system line; null when the beam has none.
    /// </summary>
    public unsafe void Get3dPhysicalArc(out CircArc3d arcPhys, Modeler.BodyContext.eBodyContext bodyContext)
    {
      double* center = stackalloc double[3];
      double* normal = stackalloc double[3];
      double radius;
      arcPhys = null;
      if (m_pFilerObject != null &&
          ASAPI.Module1.BentBeamBase_getPhysicalArc((ASAPI.BentBeamBase*)m_pFilerObject, (int)bodyContext, center, normal, &radius))
      {
        arcPhys = new CircArc3d();
        arcPhys.Set(new Point3d(center[0], center[1], center[2]), new Vector3d().Set(normal[0], normal[1], normal[2]), radius);
      }
    }
  }
}
