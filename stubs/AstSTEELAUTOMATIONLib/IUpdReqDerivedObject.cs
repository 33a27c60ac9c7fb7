// Stand-in for the CAD host's COM type library AstSTEELAUTOMATIONLib: the update request of a derived
// document as the host receives it (implemented by DSCROOTSCOMLib.UpdReqDerivedObject).
namespace AstSTEELAUTOMATIONLib
{
    public interface IUpdReqDerivedObject
    {
    }
}
