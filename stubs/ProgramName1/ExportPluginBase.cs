// Stand-in for the plug-in base class of the time-registration program that loads the plug-in.
using System;
using CompanyName1.ProgramName1.Objects.DataStructures;

namespace CompanyName1.ProgramName1.Objects.Plugin
{
    /// <summary>
    /// An export plug-in: the program hands it its clients, projects and tasks and calls Export.
    /// </summary>
    public abstract class ExportPluginBase : IDisposable
    {
        public ClientList ClientList { get; set; }
        public ProjectList ProjectList { get; set; }
        public TaskList TaskList { get; set; }

        public string DateNotation { get; set; } = "dd-MM-yyyy";
        public string TimeNotation { get; set; } = "HH:mm";

        public abstract string DisplayTitle();

        public abstract void Export();

        public virtual bool IsConfigurationUsed()
        {
            return false;
        }

        public virtual void ShowConfiguration()
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
