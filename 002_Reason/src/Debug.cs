using System;

namespace Reason
{
    /// <summary>Error reports of the engine's diagnostic code, written to the engine log.</summary>
    internal static class Debug
    {
        internal static void DiagnosticOutput(string source, string className, string methodName, string tag, Exception ex) => rsEngine.LogManager.logError(source, className, methodName, tag, ex);

        internal static void DebugLogException(string source, string className, string methodName, string tag, Exception ex) => DiagnosticOutput(source, className, methodName, tag, ex);
    }
}
