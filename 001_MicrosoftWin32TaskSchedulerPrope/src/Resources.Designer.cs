namespace Microsoft.Win32.TaskScheduler.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Runtime.CompilerServices.MethodImpl (global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            [global::System.Runtime.CompilerServices.MethodImpl (global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Microsoft.Win32.TaskScheduler.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CompatCombo1 {
            get {
                return ResourceManager.GetString("CompatCombo1", resourceCulture);
            }
        }
        
        internal static string CompatCombo2 {
            get {
                return ResourceManager.GetString("CompatCombo2", resourceCulture);
            }
        }
        
        internal static string CompatCombo3 {
            get {
                return ResourceManager.GetString("CompatCombo3", resourceCulture);
            }
        }
        
        internal static string CompatCombo4 {
            get {
                return ResourceManager.GetString("CompatCombo4", resourceCulture);
            }
        }
        
        internal static string ComHandlerAction {
            get {
                return ResourceManager.GetString("ComHandlerAction", resourceCulture);
            }
        }
        
        internal static string EmailActionText {
            get {
                return ResourceManager.GetString("EmailAction", resourceCulture);
            }
        }
        
        internal static string EmailAction {
            get {
                return ResourceManager.GetString("EmailAction", resourceCulture);
            }
        }
        
        internal static string ExecActionText {
            get {
                return ResourceManager.GetString("ExecAction", resourceCulture);
            }
        }
        
        internal static string ExecAction {
            get {
                return ResourceManager.GetString("ExecAction", resourceCulture);
            }
        }
        
        internal static string ShowMessageActionText {
            get {
                return ResourceManager.GetString("ShowMessageAction", resourceCulture);
            }
        }
        
        internal static string Description {
            get {
                return ResourceManager.GetString("description", resourceCulture);
            }
        }
        
        internal static string Documentation {
            get {
                return ResourceManager.GetString("documentation", resourceCulture);
            }
        }
        
        internal static string Hours {
            get {
                return ResourceManager.GetString("hours", resourceCulture);
            }
        }
        
        internal static string Minutes {
            get {
                return ResourceManager.GetString("minutes", resourceCulture);
            }
        }
        
        internal static string ShowMessageAction {
            get {
                return ResourceManager.GetString("ShowMessageAction", resourceCulture);
            }
        }
        
        internal static string Title {
            get {
                return ResourceManager.GetString("title", resourceCulture);
            }
        }
        
        internal static string Trigger {
            get {
                return ResourceManager.GetString("Trigger", resourceCulture);
            }
        }
        
        internal static string Https {
            get {
                return ResourceManager.GetString("https", resourceCulture);
            }
        }
        
        internal static string Num30 {
            get {
                return ResourceManager.GetString("Num30", resourceCulture);
            }
        }
        
        internal static string Mon {
            get {
                return ResourceManager.GetString("Mon", resourceCulture);
            }
        }
        
        internal static string January {
            get {
                return ResourceManager.GetString("January", resourceCulture);
            }
        }
        
        internal static string February {
            get {
                return ResourceManager.GetString("February", resourceCulture);
            }
        }
        
        internal static string March {
            get {
                return ResourceManager.GetString("March", resourceCulture);
            }
        }
        
        internal static string April {
            get {
                return ResourceManager.GetString("April", resourceCulture);
            }
        }
        
        internal static string May {
            get {
                return ResourceManager.GetString("May", resourceCulture);
            }
        }
        
        internal static string June {
            get {
                return ResourceManager.GetString("June", resourceCulture);
            }
        }
        
        internal static string July {
            get {
                return ResourceManager.GetString("July", resourceCulture);
            }
        }
        
        internal static string August {
            get {
                return ResourceManager.GetString("August", resourceCulture);
            }
        }
        
        internal static string September {
            get {
                return ResourceManager.GetString("September", resourceCulture);
            }
        }
        
        internal static string October {
            get {
                return ResourceManager.GetString("October", resourceCulture);
            }
        }
        
        internal static string November {
            get {
                return ResourceManager.GetString("November", resourceCulture);
            }
        }
        
        internal static string December {
            get {
                return ResourceManager.GetString("December", resourceCulture);
            }
        }
        
        internal static string Sunday {
            get {
                return ResourceManager.GetString("Sunday", resourceCulture);
            }
        }
        
        internal static string Monday {
            get {
                return ResourceManager.GetString("Monday", resourceCulture);
            }
        }
        
        internal static string Tuesday {
            get {
                return ResourceManager.GetString("Tuesday", resourceCulture);
            }
        }
        
        internal static string Wednesday {
            get {
                return ResourceManager.GetString("Wednesday", resourceCulture);
            }
        }
        
        internal static string Thursday {
            get {
                return ResourceManager.GetString("Thursday", resourceCulture);
            }
        }
        
        internal static string Friday {
            get {
                return ResourceManager.GetString("Friday", resourceCulture);
            }
        }
        
        internal static string Saturday {
            get {
                return ResourceManager.GetString("Saturday", resourceCulture);
            }
        }
        
        internal static string EmailActionTitle {
            get {
                return ResourceManager.GetString("EmailAction", resourceCulture);
            }
        }
        
        internal static string TriggerEmail {
            get {
                return ResourceManager.GetString("TriggerEmail", resourceCulture);
            }
        }
        
        internal static string ExecActionTitle {
            get {
                return ResourceManager.GetString("ExecAction", resourceCulture);
            }
        }
        
        internal static string TriggerExec {
            get {
                return ResourceManager.GetString("TriggerExec", resourceCulture);
            }
        }
        
        internal static string TriggerShowMessage {
            get {
                return ResourceManager.GetString("TriggerShowMessage", resourceCulture);
            }
        }
        
        internal static string Ok {
            get {
                return ResourceManager.GetString("ok", resourceCulture);
            }
        }
        
        internal static string Rand5 {
            get {
                return ResourceManager.GetString("Rand5", resourceCulture);
            }
        }
        
        internal static string Rand10 {
            get {
                return ResourceManager.GetString("Rand10", resourceCulture);
            }
        }
        
        internal static string Rand20 {
            get {
                return ResourceManager.GetString("Rand20", resourceCulture);
            }
        }
        
        internal static string Rand30 {
            get {
                return ResourceManager.GetString("Rand30", resourceCulture);
            }
        }
        
        internal static string Rand1Hr {
            get {
                return ResourceManager.GetString("Rand1Hr", resourceCulture);
            }
        }
        
        internal static string Rand8Hr {
            get {
                return ResourceManager.GetString("Rand8Hr", resourceCulture);
            }
        }
        
        internal static string TriggerBoot {
            get {
                return ResourceManager.GetString("TriggerBoot", resourceCulture);
            }
        }
        
        internal static string TriggerIdle {
            get {
                return ResourceManager.GetString("TriggerIdle", resourceCulture);
            }
        }
        
        internal static string TriggerLogon {
            get {
                return ResourceManager.GetString("TriggerLogon", resourceCulture);
            }
        }
        
        internal static string TriggerEvent {
            get {
                return ResourceManager.GetString("TriggerEvent", resourceCulture);
            }
        }
        
        internal static string Corporation {
            get {
                return ResourceManager.GetString("acmecorporation", resourceCulture);
            }
        }
        
        internal static string Msdn {
            get {
                return ResourceManager.GetString("msdn", resourceCulture);
            }
        }
        
        internal static string TaskSchedVersion1 {
            get {
                return ResourceManager.GetString("TaskSchedVersion1", resourceCulture);
            }
        }
        
        internal static string V2 {
            get {
                return ResourceManager.GetString("v2", resourceCulture);
            }
        }
        
        internal static string CompatComboText1 {
            get {
                return ResourceManager.GetString("CompatCombo1", resourceCulture);
            }
        }
        
        internal static string CompatComboText2 {
            get {
                return ResourceManager.GetString("CompatCombo2", resourceCulture);
            }
        }
        
        internal static string CompatComboText3 {
            get {
                return ResourceManager.GetString("CompatCombo3", resourceCulture);
            }
        }
        
        internal static string CompatComboText4 {
            get {
                return ResourceManager.GetString("CompatCombo4", resourceCulture);
            }
        }
        
        internal static string Evening {
            get {
                return ResourceManager.GetString("evening", resourceCulture);
            }
        }
        
        internal static string Morning {
            get {
                return ResourceManager.GetString("morning", resourceCulture);
            }
        }
        
        internal static string Afternoon {
            get {
                return ResourceManager.GetString("afternoon", resourceCulture);
            }
        }
        
        internal static string LastDay {
            get {
                return ResourceManager.GetString("lastday", resourceCulture);
            }
        }
        
        internal static string NittyGritty {
            get {
                return ResourceManager.GetString("nittygritty", resourceCulture);
            }
        }
    }
}
