namespace Reason.rsEngine
{
    /// <summary>The module and method names the desktop program files its log lines under.</summary>
    public static partial class LogManager
    {
        public const string cDefaultLogger = "rsUI";
        public const string cActionControlInit = "ControlInit";
        public const string LogMessageCallback = "rsUI.Callback";
        public const string LogMessageCallback_ex = "Callback";
    }
}
