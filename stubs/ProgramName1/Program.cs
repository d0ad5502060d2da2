// Stand-in for the time-registration program that loads the plug-in: it reads its clients,
// projects and tasks from a data file, loads the export plug-ins beside it and lists them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using CompanyName1.ProgramName1.Forms;
using CompanyName1.ProgramName1.Objects.DataStructures;
using CompanyName1.ProgramName1.Objects.Plugin;

namespace CompanyName1.ProgramName1
{
    /// <summary>
    /// The program's data file.
    /// </summary>
    public class ProgramData
    {
        public ClientList ClientList = new ClientList();
        public ProjectList ProjectList = new ProjectList();
        public TaskList TaskList = new TaskList();
    }

    public static class Program
    {
        [STAThread]
        public static void Main( string[] args )
        {
            ProgramData Data;
            List<ExportPluginBase> Plugins = new List<ExportPluginBase>();

            using ( StreamReader Reader = new StreamReader( args[0] ) )
            {
                Data = (ProgramData)new XmlSerializer( typeof( ProgramData ) ).Deserialize( Reader );
            }

            string Directory = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
            foreach ( string File in System.IO.Directory.GetFiles( Directory, "*.dll" ) )
            {
                foreach ( Type T in Assembly.LoadFrom( File ).GetTypes() )
                {
                    if ( T.IsSubclassOf( typeof( ExportPluginBase ) ) && !T.IsAbstract )
                    {
                        ExportPluginBase Plugin = (ExportPluginBase)Activator.CreateInstance( T );
                        Plugin.ClientList = Data.ClientList;
                        Plugin.ProjectList = Data.ProjectList;
                        Plugin.TaskList = Data.TaskList;
                        Plugins.Add( Plugin );
                    }
                }
            }

            Application.EnableVisualStyles();
            Application.Run( new MainForm( Plugins ) );
        }
    }
}
