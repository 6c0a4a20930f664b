namespace Reason.rsEngine
{
    internal static partial class rsConst
    {
        internal const string CRLF = "\r\n";
        internal const string txtServerConnectionAPI = "Unable to connect to the Cloud File Analysis service.";
    }
}
