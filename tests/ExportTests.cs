/*
 * Runs real exports through Word automation against the sample data, each test in its own
 * temporary folder. Template writes a plain-text template with #command# placeholders and
 * bracketed table markers, and Export hands it to the plug-in. Document then reads the produced
 * file back as text, so the whole output can be compared at once. The last two tests check the
 * time totals and the command lookup that the constructor's custom-property pass prepares.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CompanyName1.ProgramName1.Objects.DataStructures;
using CompanyName1.ProgramName1.Objects.DataStructures.Enums;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace WordExportPlugin.Tests
{
    public class ExportTests : IDisposable
    {
        /// <summary>
        /// xUnit builds the class once per test, so each test gets a new folder and its templates
        /// and documents stay apart from those of other tests.
        /// </summary>
        private readonly string ExportDirectory = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString() );
        private readonly Word Plugin = TestData.NewWord();
        private readonly ApplicationClass App = new ApplicationClass();

        public ExportTests()
        {
            Directory.CreateDirectory( ExportDirectory );
            // Attaching even empty custom property lists fills in the time totals, such as
            // tasktimespend, that placeholders and tables print.
            TestData.AddCustomProperties( Plugin, new WordCustomProperties() );
        }

        public void Dispose()
        {
            Directory.Delete( ExportDirectory, true );
        }

        private string Template( string Text )
        {
            string Filename = Path.Combine( ExportDirectory, "template.doc" );
            File.WriteAllText( Filename, Text );
            return Filename;
        }

        /// <summary>
        /// Exports with the same columns in each table; the template's bookmarks say which tables stand in it
        /// </summary>
        private void Export( string Name, string Text, ExportTypes Type, List<int> idlist1, List<int> idlist2, TableProperties Tables )
        {
            Plugin.ExportTasks( App, Name, Template( Text ), ExportDirectory, Type,
                                Plugin.ClientList, Plugin.ProjectList, Plugin.TaskList, idlist1, idlist2, Tables, Tables, Tables, Tables );
        }

        private string Document( string Name )
        {
            return File.ReadAllText( Path.Combine( ExportDirectory, Name ) );
        }

        [Fact]
        public void OverviewFillsPlaceholdersAndTheTaskTable()
        {
            Export( "Overview", "#clientcompanyname# #totaltimespend# #startdate#\n[tasktable]", ExportTypes.General,
                    new List<int>(), new List<int>(), TestData.Table( true, "taskname", "tasktimespend" ) );

            // 9:15 is the sum of the five task times. No client is selected, so the client
            // placeholder prints the missing-client text, and the visible title adds the
            // upper-cased header row.
            Assert.Equal( "*Client does not exist* 9:15 0\nTASKNAME | TASKTIMESPEND\nHome page layout | 2:30\n"
                        + "Contact form | 1:30\nSearch page | 0:45\nShopping cart | 3:00\nInterviews | 1:30", Document( "overview.doc" ) );
        }

        [Fact]
        public void ClientExportWritesADocumentForEachSelectedClient()
        {
            Export( "Bill", "#clientcompanyname# #clienttimespend#\n[projecttable]\n[taskcategorytable]", ExportTypes.Clients,
                    new List<int> { 2, 1 }, new List<int>(), TestData.Table( false, "projectname" ) );

            // There is one document per selected client, named after the export and the client.
            // Without a title the tables have no header row, and each table ends with an empty
            // line. The category table's projectname column repeats the project once per category.
            Assert.Equal( "Acme Tools 7:45\nWebsite\nWebshop\n\nWebsite\nWebsite\nWebshop\n\n", Document( "Bill Acme Tools.doc" ) );
            Assert.StartsWith( "Bright Bakery 1:30\nOrder system", Document( "Bill Bright Bakery.doc" ) );
            // Every document the export opened was closed again.
            Assert.Equal( 0, App.Documents.Count );
        }

        [Fact]
        public void TaskCategoryExportPairsEachProjectWithItsCategory()
        {
            Export( "Report", "#projectname#/#taskcategoryname# #taskcategorytimespend#\n[taskcategorytable]", ExportTypes.ProjectTasks,
                    new List<int> { 1, 3 }, new List<int> { 2, 1 }, TestData.Table( true, "taskcategoryname", "taskcategorytimespend" ) );

            // The two lists are read as pairs by position: project 1 with category 2, and project
            // 3 with category 1. The file name joins the project and category names without a
            // space.
            Assert.Equal( "Website/Development 2:15\nTASKCATEGORYNAME | TASKCATEGORYTIMESPEND\nDesign | 2:30\nDevelopment | 2:15",
                          Document( "Report WebsiteDevelopment.doc" ) );
            Assert.StartsWith( "Order system/Analysis 1:30", Document( "Report Order systemAnalysis.doc" ) );
        }

        [Fact]
        public void MissingTemplateFailsToLoad()
        {
            Exception E = Assert.Throws<Exception>( () => Plugin.ExportTasks( new ApplicationClass(), "X", Path.Combine( ExportDirectory, "none.doc" ),
                ExportDirectory, ExportTypes.General, Plugin.ClientList, Plugin.ProjectList, Plugin.TaskList, new List<int>(), new List<int>(),
                new TableProperties(), new TableProperties(), new TableProperties(), new TableProperties() ) );

            // A template that does not exist surfaces as a plain Exception with this message.
            Assert.Equal( "Failed to load document", E.Message );
        }

        [Fact]
        public void MissingFolderFailsToSaveAndClosesTheDocument()
        {
            Exception E = Assert.Throws<Exception>( () => Plugin.ExportTasks( App, "X", Template( "#projectname#" ),
                Path.Combine( ExportDirectory, "none" ), ExportTypes.General, Plugin.ClientList, Plugin.ProjectList, Plugin.TaskList,
                new List<int>(), new List<int>(), new TableProperties(), new TableProperties(), new TableProperties(), new TableProperties() ) );

            Assert.Equal( "Failed to save document", E.Message );
            // The document opened from the template is closed even though saving failed.
            Assert.Equal( 0, App.Documents.Count );
        }

        [Fact]
        public void TimeTotalsAddUpFromTasksToClients()
        {
            // Times are stored as minutes. 150 is the first task and 135 the first project's
            // second category. 285 = 150 + 135 is that project, and 465 = 285 + 180 is its client,
            // which adds the second project's 3:00.
            Assert.Equal( "150", Plugin.TaskList[0].CPL.Find( P => P.Command == "tasktimespend" ).Value );
            Assert.Equal( "135", Plugin.ProjectList[0].TCL[1].CPL.Find( P => P.Command == "taskcategorytimespend" ).Value );
            Assert.Equal( "285", Plugin.ProjectList[0].CPL.Find( P => P.Command == "projecttimespend" ).Value );
            Assert.Equal( "465", Plugin.ClientList[0].CPL.Find( P => P.Command == "clienttimespend" ).Value );

            Word Night = TestData.NewWord();
            // Running the fifth task from 22:30 to 01:00 the next day must count as 150 minutes,
            // which is the whole total of the second client.
            Night.TaskList[4].StartDateTime = new PrememberDateTime( new DateTime( 2026, 12, 5, 22, 30, 0 ) );
            Night.TaskList[4].EndDateTime = new PrememberDateTime( new DateTime( 2026, 12, 6, 1, 0, 0 ) );
            TestData.AddCustomProperties( Night, new WordCustomProperties() );
            Assert.Equal( "150", Night.ClientList[1].CPL.Find( P => P.Command == "clienttimespend" ).Value );
        }

        [Fact]
        public void CommandsResolveAsBuiltInOrCustomProperty()
        {
            Assert.Equal( "Webshop", Plugin.GetText( "projectname", -1, 1, -1, -1, Plugin.ClientList, Plugin.ProjectList, Plugin.TaskList ) );
            Assert.Equal( "3:00", Plugin.GetText( "projecttimespend", -1, 1, -1, -1, Plugin.ClientList, Plugin.ProjectList, Plugin.TaskList ) );
            // A lone # names no property, so the missing-property text comes back.
            Assert.Equal( "*Custom Prop Does not exist*", Plugin.GetText( "#", -1, 1, -1, -1, Plugin.ClientList, Plugin.ProjectList, Plugin.TaskList ) );
        }
    }
}
