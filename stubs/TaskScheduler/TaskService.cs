// Stand-in for the Windows Task Scheduler and its managed wrapper (Microsoft.Win32.TaskScheduler).
// The Windows Task Scheduler is a host these machines lack, so this small replacement keeps every
// registered task as one XML file in one folder (TaskService.StoreFolder). Register, look up,
// enable/disable and delete round-trip through those files. Only the members this project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    public enum TaskState { Unknown, Disabled, Queued, Ready, Running }

    public enum TaskRunLevel { LUA, Highest }

    public sealed class TaskService : IDisposable
    {
        /// <summary>The folder that holds one file per registered task.</summary>
        public static string StoreFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TaskScheduler", "Tasks");

        public TaskFolder RootFolder { get { return new TaskFolder(this); } }

        public TaskDefinition NewTask() { return new TaskDefinition(); }

        /// <summary>The task registered under this name, or null. There is only the root folder to search.</summary>
        public Task FindTask(string name, bool searchAllFolders = true) { return GetTask(name); }

        public Task GetTask(string taskPath)
        {
            string file = TaskFile(taskPath);
            return File.Exists(file) ? new Task(this, Path.GetFileNameWithoutExtension(file), TaskDefinition.Load(XDocument.Load(file).Root)) : null;
        }

        internal static string TaskFile(string name)
        {
            return Path.Combine(StoreFolder, name.Trim('\\', '/').Replace('\\', '_').Replace('/', '_') + ".xml");
        }

        public void Dispose() { }
    }

    public sealed class TaskFolder
    {
        private readonly TaskService service;
        internal TaskFolder(TaskService service) { this.service = service; }

        /// <summary>The tasks registered in the folder.</summary>
        public List<Task> Tasks
        {
            get { return Directory.Exists(TaskService.StoreFolder) ? Directory.GetFiles(TaskService.StoreFolder, "*.xml").Select(f => service.GetTask(Path.GetFileNameWithoutExtension(f))).ToList() : new List<Task>(); }
        }

        /// <summary>Registers the definition under the name, replacing a task stored under the same name.</summary>
        public Task RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            Directory.CreateDirectory(TaskService.StoreFolder);
            definition.Save().Save(TaskService.TaskFile(path));
            return service.GetTask(path);
        }

        public void DeleteTask(string name, bool exceptionOnNotExists = true)
        {
            string file = TaskService.TaskFile(name);
            if (File.Exists(file)) File.Delete(file);
            else if (exceptionOnNotExists) throw new FileNotFoundException("The task does not exist.", name);
        }
    }

    public sealed class Task : IDisposable
    {
        private readonly TaskService service;
        internal Task(TaskService service, string name, TaskDefinition definition) { this.service = service; Name = name; Definition = definition; }

        public string Name { get; private set; }
        public TaskDefinition Definition { get; private set; }
        public TaskState State { get { return Definition.Settings.Enabled ? TaskState.Ready : TaskState.Disabled; } }
        public bool Enabled { get { return Definition.Settings.Enabled; } set { Definition.Settings.Enabled = value; RegisterChanges(); } }

        /// <summary>Writes the changed definition back to the task's file.</summary>
        public void RegisterChanges() { service.RootFolder.RegisterTaskDefinition(Name, Definition); }

        public void Dispose() { }
    }

    public sealed class TaskDefinition
    {
        public RegistrationInfo RegistrationInfo { get; } = new RegistrationInfo();
        public TaskPrincipal Principal { get; } = new TaskPrincipal();
        public TaskSettings Settings { get; } = new TaskSettings();
        public TriggerCollection Triggers { get; } = new TriggerCollection();
        public ActionCollection Actions { get; } = new ActionCollection();

        internal XDocument Save()
        {
            return new XDocument(new XElement("Task",
                new XElement("Description", RegistrationInfo.Description),
                new XElement("UserId", Principal.UserId), new XElement("RunLevel", Principal.RunLevel),
                new XElement("Enabled", Settings.Enabled), new XElement("Hidden", Settings.Hidden),
                new XElement("DisallowStartIfOnBatteries", Settings.DisallowStartIfOnBatteries),
                new XElement("ExecutionTimeLimit", Settings.ExecutionTimeLimit),
                new XElement("Triggers", Triggers.OfType<LogonTrigger>().Select(t => new XElement("LogonTrigger", new XAttribute("UserId", t.UserId ?? ""), new XAttribute("Enabled", t.Enabled))),
                    Triggers.OfType<TimeTrigger>().Select(t => new XElement("TimeTrigger", new XAttribute("StartBoundary", t.StartBoundary), new XAttribute("Interval", t.Repetition.Interval), new XAttribute("Enabled", t.Enabled)))),
                new XElement("Actions", Actions.OfType<ExecAction>().Select(a => new XElement("Exec", new XAttribute("Path", a.Path ?? ""), new XAttribute("Arguments", a.Arguments ?? ""), new XAttribute("WorkingDirectory", a.WorkingDirectory ?? ""))))));
        }

        internal static TaskDefinition Load(XElement x)
        {
            TaskDefinition td = new TaskDefinition();
            td.RegistrationInfo.Description = (string)x.Element("Description");
            td.Principal.UserId = (string)x.Element("UserId");
            td.Principal.RunLevel = (TaskRunLevel)Enum.Parse(typeof(TaskRunLevel), (string)x.Element("RunLevel"));
            td.Settings.Enabled = (bool)x.Element("Enabled");
            td.Settings.Hidden = (bool)x.Element("Hidden");
            td.Settings.DisallowStartIfOnBatteries = (bool)x.Element("DisallowStartIfOnBatteries");
            td.Settings.ExecutionTimeLimit = (TimeSpan)x.Element("ExecutionTimeLimit");
            foreach (XElement t in x.Element("Triggers").Elements())
                td.Triggers.Add(t.Name == "TimeTrigger" ? new TimeTrigger { StartBoundary = (DateTime)t.Attribute("StartBoundary"), Repetition = { Interval = (TimeSpan)t.Attribute("Interval") }, Enabled = (bool)t.Attribute("Enabled") }
                    : (Trigger)new LogonTrigger { UserId = (string)t.Attribute("UserId"), Enabled = (bool)t.Attribute("Enabled") });
            foreach (XElement a in x.Element("Actions").Elements())
                td.Actions.Add(new ExecAction((string)a.Attribute("Path"), (string)a.Attribute("Arguments"), (string)a.Attribute("WorkingDirectory")));
            return td;
        }
    }

    public sealed class RegistrationInfo { public string Description { get; set; } }

    public sealed class TaskPrincipal
    {
        public string UserId { get; set; }
        public TaskRunLevel RunLevel { get; set; }
    }

    public sealed class TaskSettings
    {
        public bool Enabled { get; set; } = true;
        public bool Hidden { get; set; }
        public bool DisallowStartIfOnBatteries { get; set; } = true;
        public TimeSpan ExecutionTimeLimit { get; set; } = TimeSpan.FromHours(72);
    }

    public abstract class Trigger
    {
        public bool Enabled { get; set; } = true;
        public DateTime StartBoundary { get; set; } = DateTime.Now;
        public RepetitionPattern Repetition { get; } = new RepetitionPattern();
    }

    /// <summary>How often a started trigger fires again; TimeSpan.Zero means once.</summary>
    public sealed class RepetitionPattern { public TimeSpan Interval { get; set; } }

    public sealed class TimeTrigger : Trigger { }

    public sealed class LogonTrigger : Trigger { public string UserId { get; set; } }

    public sealed class TriggerCollection : List<Trigger> { }

    public abstract class Action { }

    public sealed class ExecAction : Action
    {
        public ExecAction(string path, string arguments = null, string workingDirectory = null) { Path = path; Arguments = arguments; WorkingDirectory = workingDirectory; }
        public string Path { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
    }

    public sealed class ActionCollection : List<Action> { }
}
