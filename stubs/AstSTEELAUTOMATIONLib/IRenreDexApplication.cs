// Stand-in for the CAD host's COM type library AstSTEELAUTOMATIONLib: the host's application object as
// the BOM viewer reaches it through the running-object table. The host itself is not part of the project.
namespace AstSTEELAUTOMATIONLib
{
    public interface IRenreDexApplication
    {
        void CreateUpdForExternalBom(string fullModelName, string relativeDocName, string templateRunName, int templateKey, int templateLocation, IUpdReqDerivedObject derivedObject);
    }
}
