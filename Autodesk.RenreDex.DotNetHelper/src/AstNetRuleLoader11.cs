/*
 * Creates a rule or NSA module object from a DLL path for COM callers. GetRule and GetNSAModule
 * both load the assembly with Assembly.LoadFrom and pick the type whose GUID equals the requested
 * one via GetTypeWithGuid. They then call that type's public parameterless constructor and return
 * the new instance as object. Any failure, including a missing type, reaches the caller as an
 * exception.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;


namespace Autodesk.RenreDex.DotNetHelper
{
    [ComVisible(true)]
    [Guid("C482C913-2470-437F-8F61-825F4E5D0822")]
    public class AstNetRuleLoader11 : IAstNetRuleLoader11
    {
        public AstNetRuleLoader11 ()
        {
        }

        public object GetRule(string ruleFullPathDllName, Guid ruleGuid)
        {
            object objRule = null;
            try
            {

                // Get the Rule Type
                Assembly assem = Assembly.LoadFrom(ruleFullPathDllName);
                Type ruleType = GetTypeWithGuid(assem.GetTypes(), ruleGuid);

                // Instanciate a Rule
                ConstructorInfo constructorInfo = ruleType.GetConstructor(new Type[] { });
                object[] constructorParams = new object[] { };
                objRule = constructorInfo.Invoke(constructorParams);

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return objRule;
        }

        public object GetNSAModule(string nsaModuleFullPathDllName, Guid nsaModuleGuid)
        {
            object objNSAModule = null;
            try
            {

                // Get the NSA Module Type
                Assembly assem = Assembly.LoadFrom(nsaModuleFullPathDllName);
                Type nsaModuleType = GetTypeWithGuid(assem.GetTypes(), nsaModuleGuid);

                // Instanciate a NSA Module
                ConstructorInfo constructorInfo = nsaModuleType.GetConstructor(new Type[] { });
                object[] constructorParams = new object[] { };
                objNSAModule = constructorInfo.Invoke(constructorParams);

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return objNSAModule;
        }

        // find type with GUID among provided assembly types:
        private static Type GetTypeWithGuid(Type[] types, Guid guidToSearch)
        {
            Type lLocalizedType = null;

            // Every type is checked with no early exit, so if several share the GUID the last one
            // is returned.
            foreach (Type type in types)
            {
                if (type.GUID == guidToSearch)
                {
                    lLocalizedType = type;
                }
            }

            if (lLocalizedType == null)
            {
                // Throwing instead of returning null keeps both callers from trying to construct a
                // missing type.
                throw new TypeLoadException("No type with GUID " + guidToSearch + " was found.");
            }

            return lLocalizedType;
        }
    }
}
