/*
 * COM interface through which native code asks for rule and NSA module instances by DLL path and
 * type GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.RenreDex.DotNetHelper
{
	[ComVisible(true)] 
    [Guid("EB2488B9-A251-4A8E-8A89-28E284DA3025")]
	public interface IAstNetRuleLoader11
    {
        object GetRule(string ruleFullPathDllName, Guid ruleGuid);
        object GetNSAModule(string nsaModuleFullPathDllName, Guid nsaModuleGuid);
    }

}
