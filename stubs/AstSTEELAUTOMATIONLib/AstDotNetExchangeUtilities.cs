// Stand-in for AstDotNetExchangeUtilities of the CAD host's COM library AstSTEELAUTOMATIONLib: the
// host's callback through which a .NET dialog hands a chosen configuration back to the kernel.
// It records each call (method, database, key) instead of applying the configuration.
using System.Collections.Generic;

namespace AstSTEELAUTOMATIONLib
{
    public class AstDotNetExchangeUtilities
    {
        /// <summary>
        /// The calls received, in order, as "OnUseProfile dsn key" / "OnUseCategory dsn key".
        /// </summary>
        public List<string> Calls { get; } = new List<string>();

        public void OnUseProfile(int dsn, int key)
        {
            Calls.Add("OnUseProfile " + dsn + " " + key);
        }

        public void OnUseCategory(int dsn, int key)
        {
            Calls.Add("OnUseCategory " + dsn + " " + key);
        }
    }
}
