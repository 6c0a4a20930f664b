namespace LOES243EbYKmKmg9PG
{
    /// <summary>
    /// Stand-in for the obfuscator's runtime start-up call (ctlFeature_Applications_Activity.ProcessPerformanceObject,
    /// ctlFeature_Applications_Network's closures). The program is built without the obfuscator, so there is no runtime to start.
    /// </summary>
    internal static class GnrIWmdSCJyrvlrpKd
    {
        internal static void HnXAvMOz1C6t9() { }
    }
}
