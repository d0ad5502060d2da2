/*
 * Checks that the export manager keeps its settings in XML files beside the test assembly. Each
 * test starts and ends with both files deleted. The first test therefore sees the defaults of a
 * first start, and the second saves through one manager and reads back through a new one.
 */
using System;
using System.IO;
using CompanyName1.ProgramName1.Objects.DataStructures;
using CompanyName1.ProgramName1.Objects.DataStructures.Enums;
using Xunit;

namespace WordExportPlugin.Tests
{
    public class SettingsTests : IDisposable
    {
        public SettingsTests()
        {
            // Clears files left by an earlier run. File.Delete does nothing when a file is
            // missing.
            Dispose();
        }

        /// <summary>
        /// Removes the settings saved beside the plug-in, so that each test starts as a first start
        /// </summary>
        public void Dispose()
        {
            File.Delete( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "WordProjects.XML" ) );
            File.Delete( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "WordCustomProperties.XML" ) );
        }

        [Fact]
        public void FirstStartOffersTheDefaultProjectsWithTheirTemplates()
        {
            WordExportProjectList Projects = new WordExportManager().GetWordExportProjectList();

            Assert.Equal( new[] { "Invoice", "Status Report" }, Projects.ConvertAll( P => P.Name ) );
            Assert.True( File.Exists( Projects[0].TemplateFile ) );
            Assert.True( File.Exists( Projects[1].TemplateFile ) );
        }

        [Fact]
        public void SavedSettingsAreLoadedOnTheNextStart()
        {
            WordExportManager Manager = new WordExportManager();
            WordCustomProperties WCP = new WordCustomProperties();
            WCP.ClientCustomProperties.Add( new CustomProperty( "Rate", "rate", CustomPropertyTypes.String, CustomPropertyDisplayString.Normal, "50" ) );
            WordExportProject WEP = new WordExportProject { Name = "Saved", SelectedExportType = ExportTypes.Tasks };
            WEP.idlist2.Add( 4 );
            Manager.SetWordExportProjectList( new WordExportProjectList { WEP } );
            Manager.SetWordCustomProperties( WCP );
            // Disposing the manager is what writes both settings files before the second manager
            // loads them.
            Manager.Dispose();

            WordExportManager Loaded = new WordExportManager();
            WordExportProject Project = Assert.Single( Loaded.GetWordExportProjectList() );
            Assert.Equal( "Saved", Project.Name );
            // The test expects the project saved as Tasks to come back as ProjectTasks, with its
            // idlist2 entry kept.
            Assert.Equal( ExportTypes.ProjectTasks, Project.SelectedExportType );
            Assert.Equal( new[] { 4 }, Project.idlist2 );
            Assert.Equal( "50", Assert.Single( Loaded.GetWordCustomProperties().ClientCustomProperties ).Value );
        }
    }
}
