/*
 * Keeps the Word export plugin's persistent settings. A small configuration file beside the plugin
 * assembly names two further XML files: one holds the export projects list, the other holds the
 * Word custom properties. The constructor loads all three through Load, which must read the
 * configuration first because LoadProjects and LoadCustomProperties build their paths from its two
 * file names. Callers read and replace the data through the Get and Set methods, which hand out
 * references, so edits made to those objects are saved too. Disposing the manager calls Save,
 * which writes the configuration and then both data files back beside the assembly.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Xml.Serialization;
using CompanyName1.ProgramName1.Objects.DataStructures;
using CompanyName1.ProgramName1.Objects.DataStructures.Enums;

namespace WordExportPlugin
{
    /// <summary>
    /// Class for managing the default options for export within the project management tool
    /// </summary>
    partial class WordExportManager : IDisposable
    {
        //Data Members-----------------------------------------------------
        private WordExportProjectList WordExportProjList; //Datastructure that contains the word export settings which are exported to an xml file
        /// <summary>
        /// Null until Load runs. LoadProjects, LoadCustomProperties, SaveProjects and
        /// SaveCustomProperties all dereference it, so Load (or the constructor) must have run
        /// first.
        /// </summary>
        private WordConfiguration Configuration; //Generic word plugin configuration - needed for backwards compatibility
        private WordCustomProperties WordCustomProperties; //Loads the custom word properties.
        /// <summary>
        /// Fixed name of the main settings file, which Load and Save resolve next to the executing
        /// assembly.
        /// </summary>
        private string WordConfigurationFilename;

        //Constructor -----------------------------------------------------------------------------------
        /// <summary>
        /// Standard class constructor
        /// </summary>
        public WordExportManager()
        {
            WordConfigurationFilename = "Word.XML";
            // Loading here means an unreadable or malformed file surfaces as an exception from the
            // constructor, while missing files fall back to defaults.
            Load();
        }

        //Destructors-----------------------------------------------------------------------------------
        private void DisposeManaged()
        {
            // Saving on dispose is how changes made through the Set methods reach disk. Each
            // Dispose call writes every file again, and a failed write escapes from Dispose.
            Save();
        }

        //Public method for WordExportProjectList---------------------------------------------
        /// <summary>
        /// Get the word export project list
        /// </summary>
        /// <returns>Word export proj list</returns>
        public WordExportProjectList GetWordExportProjectList()
        {
            return WordExportProjList;
        }

        /// <summary>
        /// Set the word export projects list
        /// </summary>
        /// <param name="WordExportProjectList">Word Export Proj list to set</param>
        public void SetWordExportProjectList( WordExportProjectList WordExportProjectList )
        {
            // Stores the reference as given, and SaveProjects later serializes it. Passing null
            // makes that save throw unless the projects file name is empty.
            WordExportProjList = WordExportProjectList;
        }

        //Public method for WordCustomProperties--------------------------------------------
        /// <summary>
        /// Get the word custom properties
        /// </summary>
        /// <returns>Word custom properties</returns>
        public WordCustomProperties GetWordCustomProperties()
        {
            return WordCustomProperties;
        }

        /// <summary>
        /// Set the word custom properties
        /// </summary>
        /// <param name="WordCustomProperties">Word custom properties to set</param>
        public void SetWordCustomProperties( WordCustomProperties WordCustomProperties )
        {
            // The same rule as SetWordExportProjectList applies: the object given here is what
            // SaveCustomProperties writes.
            this.WordCustomProperties = WordCustomProperties;
        }

        //Public methods---------------------------------------------------------------------
        /// <summary>
        /// Method used for loading the configuration file
        /// </summary>        
        public void Load()
        {
            string Filename = null;
            XmlReader XR = null;
            XmlSerializer Xser = null;

            // Files are always looked up in the plugin assembly's directory rather than the
            // working directory, with the name appended after a backslash.
            Filename = System.IO.Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ) + "\\" + WordConfigurationFilename;

            //Load config file---------------
            if ( System.IO.File.Exists( Filename ) == true )
            {
                // The reader is opened outside the try, so there is nothing to close if opening
                // fails. Once it is open, finally closes it even when deserializing throws.
                XR = XmlReader.Create( Filename );

                try
                {
                    // If Deserialize throws, Configuration keeps this empty instance while the
                    // exception leaves Load.
                    Configuration = new WordConfiguration();
                    Xser = new XmlSerializer( Configuration.GetType() );
                    Configuration = Xser.Deserialize( XR ) as WordConfiguration;
                }
                finally
                {
                    XR.Close();
                }
            }
            //Load default one when there is no configuration file
            else
            {
                // An empty configuration has both file names empty. That makes the two loads below
                // fall back to their defaults and makes Save skip both data files.
                Configuration = new WordConfiguration();
            }

            //Load the word export projects file 
            LoadProjects();

            //Load the custom properties
            LoadCustomProperties();
        }
        /// <summary>
        /// Method to load for the default project tables
        /// </summary>
        public void LoadProjects()
        {
            WordExportProject WordExpProject1, WordExpProject2;
            string DefaultTemplateDirectory;            
            string Filename = null;
            XmlReader XR = null;
            XmlSerializer Xser = null;
            
            DefaultTemplateDirectory = null;
            WordExpProject2 = null;
            WordExpProject1 = null;

            // With an empty WordProjectsFileName, the path is just the directory plus a backslash.
            // File.Exists returns false for a directory, so the default list below is built.
            Filename = System.IO.Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ) + "\\" + Configuration.WordProjectsFileName;

            if ( System.IO.File.Exists( Filename ) == true )
            {
                XR = XmlReader.Create( Filename );

                try
                {
                    WordExportProjList = new WordExportProjectList();
                    Xser = new XmlSerializer( WordExportProjList.GetType() );
                    // Replaces the whole list with the file's contents; none of the defaults are
                    // merged in.
                    WordExportProjList = Xser.Deserialize( XR ) as WordExportProjectList;
                }
                finally
                {
                    XR.Close();
                }
            }
            else
            {
                // The defaults point into the Word Templates and Word Documents folders under the
                // assembly directory; nothing here checks that those paths exist.
                DefaultTemplateDirectory = System.IO.Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ) + "\\";

                // The defaults are built only when the projects file is missing, and they reach
                // disk only when Save runs.
                WordExportProjList = new WordExportProjectList();

                //Add invoice word default export project table
                WordExpProject1 = new WordExportProject();
                // The Invoice default exports a project table. Each BasicProperty pairs a caption
                // with a lowercase key, and the task table has no entries.
                WordExpProject1.Name = "Invoice";
                WordExpProject1.TemplateFile = DefaultTemplateDirectory + "Word Templates\\Invoice.doc";
                WordExpProject1.ExportDirectory = DefaultTemplateDirectory + "Word Documents";
                WordExpProject1.SelectedExportType = ExportTypes.ProjectTable;

                WordExpProject1.TaskTableProperties = new TableProperties();

                WordExpProject1.TaskCatTableProperties = new TableProperties();       
                WordExpProject1.TaskCatTableProperties.TitleVisible=true;
                WordExpProject1.TaskCatTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Project Name", "projectname" ) );
                WordExpProject1.TaskCatTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Task Category Name", "taskcategoryname" ) );
                WordExpProject1.TaskCatTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Hourly Rate", "hourlyrate" ) );
                WordExpProject1.TaskCatTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Task Category Time Spend", "taskcategorytimespend" ) );
                WordExpProject1.TaskCatTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Price Task Cat", "totaltaskcat" ) );

                
                WordExpProject1.ProjectTableProperties = new TableProperties();
                WordExpProject1.ProjectTableProperties.TitleVisible = true ;
                WordExpProject1.ProjectTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Project Name", "projectname" ) );
                WordExpProject1.ProjectTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Hourly Rate", "hourlyrate" ) );
                WordExpProject1.ProjectTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Project Time Spend", "projecttimespend" ) );

                WordExpProject1.Projectid = 1;
                WordExpProject1.TaskCategoryId = 1;

                WordExportProjList.Add( WordExpProject1 );

                //Add status report word default export project table
                WordExpProject2 = new WordExportProject();
                // The Status Report default exports tasks, with captions for its task, task
                // category and project tables.
                WordExpProject2.Name = "Status Report";
                WordExpProject2.TemplateFile = DefaultTemplateDirectory + "Word Templates\\Status report.doc";
                WordExpProject2.ExportDirectory = DefaultTemplateDirectory + "Word Documents";
                WordExpProject2.SelectedExportType = ExportTypes.Tasks;

                WordExpProject2.TaskTableProperties = new TableProperties();             

                WordExpProject2.TaskCatTableProperties = new TableProperties();

                WordExpProject2.TaskTableProperties = new TableProperties();                
                WordExpProject2.TaskTableProperties.TitleVisible = true;
                WordExpProject2.TaskTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Task Name", "taskname" ) );
                WordExpProject2.TaskTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Task Category Name", "taskcategoryname" ) );
                WordExpProject2.TaskTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Project Name", "projectname" ) );
                WordExpProject2.TaskTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Task Time Spend", "tasktimespend" ) );

                WordExpProject2.TaskCatTableProperties = new TableProperties();                
                WordExpProject2.TaskCatTableProperties.TitleVisible = true;
                WordExpProject2.TaskCatTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Task Category Name", "taskcategoryname" ) );
                WordExpProject2.TaskCatTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Project Name", "projectname" ) );                
                WordExpProject2.TaskCatTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Task Category Time Spend", "taskcategorytimespend" ) );

                WordExpProject2.ProjectTableProperties = new TableProperties();
                WordExpProject2.ProjectTableProperties.TitleVisible = true;
                WordExpProject2.ProjectTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Project Name", "projectname" ) );
                WordExpProject2.ProjectTableProperties.UsedPropertiesCommands.Add( new BasicProperty( "Project Time Spend", "projecttimespend" ) );

                WordExpProject2.Projectid = 1;
                WordExpProject2.TaskCategoryId = 1;

                WordExportProjList.Add( WordExpProject2 );
            }
        }
        /// <summary>
        /// Method used for loading the word custom properties configuration file
        /// </summary>        
        public void LoadCustomProperties()
        {
            string Filename = null;
            XmlReader XR = null;
            XmlSerializer Xser = null;
            
            // Uses the same empty-name fallback as LoadProjects: with no custom properties file
            // name, a default WordCustomProperties is created.
            Filename = System.IO.Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ) + "\\" + Configuration.WordCustomPropertiesFilename;

            //Load custom configuration file---------------
            if ( System.IO.File.Exists( Filename ) == true )
            {
                XR = XmlReader.Create( Filename );

                try
                {
                    this.WordCustomProperties = new WordCustomProperties();
                    Xser = new XmlSerializer( this.WordCustomProperties.GetType() );
                    // A deserialization error propagates after the reader is closed and leaves the
                    // empty instance created above in place.
                    this.WordCustomProperties = Xser.Deserialize( XR ) as WordCustomProperties;
                }
                finally
                {
                    XR.Close();
                }
            }
            //Load default one when there is not configuration file
            else
            {
                this.WordCustomProperties = new WordCustomProperties();
            }
        }
        /// <summary>
        /// Method used for saving the configuration file
        /// </summary>
        public void Save()
        {
            string Filename = null;
            XmlWriter XW = null;
            string Directory = null;
            XmlSerializer Xser = null;
            
            XW = null;
           
            // The main configuration is written first, in its own try. Any failure there, from
            // creating the directory through serializing, is replaced by an exception with a fixed
            // message, and the two data files are then not written.
            try
            {
                //Save config file
                Filename = System.IO.Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ) + "\\" + this.WordConfigurationFilename;
                if ( Filename.Length != 0 )
                {
                    //Check if the directory exist otherwise make a new one
                    Directory = System.IO.Path.GetDirectoryName( Filename );
                    if ( System.IO.Directory.Exists( Directory ) == false )
                    {
                        System.IO.Directory.CreateDirectory( Directory );
                    }

                    // Covers Save being called when no configuration was loaded, by writing an
                    // empty one so later loads find both names empty.
                    if ( Configuration == null ) Configuration = new WordConfiguration();

                    XW = XmlWriter.Create( Filename );
                    Xser = new XmlSerializer( Configuration.GetType() );
                    Xser.Serialize( XW, Configuration );
                    XW.Close();
                }

            }
            catch ( Exception )
            {

                throw new Exception( "Failed to save Word Configuration" );
            }
            finally
            {
                if ( XW != null ) XW.Close();
            }

            // The data files are written only after the configuration has been saved. SaveProjects
            // runs before SaveCustomProperties, so if the first fails the second is skipped.
            try
            {
                //Save the more detailed configuration options
                SaveProjects();
                SaveCustomProperties();
                
            }
            catch ( Exception E )
            {

                throw E;
            }            
        }     

        /// <summary>
        /// Method used for saving the word export projects file
        /// </summary>
        public void SaveProjects()
        {
            // With the default empty file name nothing is written; otherwise the current list
            // overwrites the file.
            SaveFile( Configuration.WordProjectsFileName, WordExportProjList );
        }

        /// <summary>
        /// Method used for saving the word custom properties configuration file
        /// </summary>
        public void SaveCustomProperties()
        {
            SaveFile( Configuration.WordCustomPropertiesFilename, this.WordCustomProperties );
        }

        /// <summary>
        /// Writes Data beside the assembly under Name; an empty name writes nothing
        /// </summary>
        private void SaveFile( string Name, object Data )
        {
            string Filename = null;
            XmlWriter XW = null;
            XmlSerializer Xser = null;

            // An empty name skips saving entirely. A null name throws here, and a null Data throws
            // at GetType below.
            if ( Name.Length == 0 )
                return;

            Filename = System.IO.Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ) + "\\" + Name;

            // XmlWriter.Create overwrites any existing file. The serializer takes the object's
            // runtime type, so a subclass is written with its own members.
            XW = XmlWriter.Create( Filename );
            try
            {
                Xser = new XmlSerializer( Data.GetType() );
                Xser.Serialize( XW, Data );
            }
            finally
            {
                XW.Close();
            }
        }

        /// <summary>
        /// Must implement dispose as to comply with rules
        /// </summary>
        protected virtual void Dispose( Boolean disposing )
        {
            // Dispose(false) does nothing, so saving happens only through an explicit Dispose
            // call.
            if ( disposing )
            {
                // Free all owned managed resources.
                DisposeManaged();
            }
        }

        /// <summary>
        /// Must implement dispose as to comply with rules
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
    }
}
