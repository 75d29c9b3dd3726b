// Stand-in for JRO.JetEngineClass (Microsoft Jet and Replication Objects, COM, Windows only).
// It compacts an Access (Jet) database; there is no Jet engine on Linux, so it says so.
using System;

namespace JRO
{
    public class JetEngineClass : JetEngine
    {
        public void CompactDatabase(string sourceConnection, string destConnection)
        {
            throw new PlatformNotSupportedException("The Jet database engine (Access) is not available on this machine");
        }
    }

    /// <summary>The COM interface JetEngineClass implements (the compress page holds the engine through it).</summary>
    public interface JetEngine
    {
        void CompactDatabase(string sourceConnection, string destConnection);
    }
}
