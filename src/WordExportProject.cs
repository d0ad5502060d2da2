using System;
using System.Collections.Generic;
using CompanyName1.ProgramName1.Objects.DataStructures;
using CompanyName1.ProgramName1.Objects.DataStructures.Enums;
using DataObjects;

namespace WordExportPlugin
{
    /// <summary>
    /// The settings of one export: template, export directory, what is exported and the tables
    /// </summary>
    public class WordExportProject : ICloneable
    {
        //Public data Members-------------------------------------------------------------
        public string Name;
        public string TemplateFile;
        public string ExportDirectory;
        public ExportTypes SelectedExportType;
        public TableProperties ClientTableProperties;
        public TableProperties ProjectTableProperties;
        public TableProperties TaskCatTableProperties;
        public TableProperties TaskTableProperties;
        public int Projectid;
        public int TaskCategoryId;
        public List<int> idlist1; //Selected client, project or (with idlist2) project ids
        public List<int> idlist2; //Selected task category ids, parallel to idlist1

        //Constructors--------------------------------------------------------------------
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="WEP">Object to copy</param>
        public WordExportProject( WordExportProject WEP )
        {
            Name = WEP.Name;
            TemplateFile = WEP.TemplateFile;
            ExportDirectory = WEP.ExportDirectory;
            SelectedExportType = WEP.SelectedExportType;
            ClientTableProperties = CopyTableProperties( WEP.ClientTableProperties );
            ProjectTableProperties = CopyTableProperties( WEP.ProjectTableProperties );
            TaskCatTableProperties = CopyTableProperties( WEP.TaskCatTableProperties );
            TaskTableProperties = CopyTableProperties( WEP.TaskTableProperties );
            Projectid = WEP.Projectid;
            TaskCategoryId = WEP.TaskCategoryId;
            idlist1 = new List<int>( WEP.idlist1 );
            idlist2 = new List<int>( WEP.idlist2 );
        }

        /// <summary>
        /// Standard Constructor
        /// </summary>
        public WordExportProject()
        {
            Name = "";
            TemplateFile = "";
            ExportDirectory = "";
            ClientTableProperties = new TableProperties();
            ProjectTableProperties = new TableProperties();
            TaskCatTableProperties = new TableProperties();
            TaskTableProperties = new TableProperties();
            idlist1 = new List<int>();
            idlist2 = new List<int>();
        }

        //Public Methods------------------------------------------------------------------
        /// <summary>
        /// Clone the current class to a duplicate
        /// </summary>
        /// <returns>The cloned class</returns>
        public virtual object Clone()
        {
            return new WordExportProject( this );
        }

        /// <summary>
        /// The name, as the combo and list boxes show it
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        //Private Methods-----------------------------------------------------------------
        private static TableProperties CopyTableProperties( TableProperties TP )
        {
            BasicPropertyList Commands = new BasicPropertyList();
            Commands.AddRange( TP.UsedPropertiesCommands );
            return new TableProperties( Commands, TP.TitleVisible );
        }
    }

    /// <summary>
    /// The list of word export projects, as it is stored
    /// </summary>
    public class WordExportProjectList : List<WordExportProject>, ICloneable
    {
        /// <summary>
        /// Clone the list and each of its projects
        /// </summary>
        /// <returns>The cloned list</returns>
        public object Clone()
        {
            WordExportProjectList WEPL = new WordExportProjectList();
            foreach ( WordExportProject WEP in this )
            {
                WEPL.Add( WEP.Clone() as WordExportProject );
            }
            return WEPL;
        }
    }
}
