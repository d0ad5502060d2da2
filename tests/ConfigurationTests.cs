/*
 * Drives the wizard and configuration form through their real controls, found by name and clicked
 * as a user would. RunWizard shows a wizard built by NewWizard, records the type of each page it
 * passes and lets a test act on a page before Next is clicked. The tests then check the page
 * sequence and what the forms wrote back into the export projects they were given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CompanyName1.ProgramName1.Objects.DataStructures.Enums;
using Xunit;

namespace WordExportPlugin.Tests
{
    public class ConfigurationTests
    {
        private readonly Word Plugin = TestData.NewWord();

        /// <summary>
        /// Searches all nested children and returns the first match, so a name that is not on the
        /// form throws on the index rather than returning null.
        /// </summary>
        private static T Find<T>( Control Parent, string Name ) where T : Control
        {
            return (T)Parent.Controls.Find( Name, true )[0];
        }

        /// <summary>
        /// Clicks Next until the wizard ends, after calling OnPage with each page; returns the pages' types
        /// </summary>
        private List<Type> RunWizard( WordWizardForm Wizard, Action<Control> OnPage )
        {
            List<Type> Pages = new List<Type>();
            // The form is shown first because PerformClick raises Click only on a control that can
            // be selected, and that requires it to be visible.
            Wizard.Show();
            // Ends only when a click has set the result to OK, so a page that keeps refusing Next
            // leaves this loop running.
            while ( Wizard.DialogResult != DialogResult.OK )
            {
                Control Page = Find<Panel>( Wizard, "Pagepanel" ).Controls[0];
                Pages.Add( Page.GetType() );
                OnPage( Page );
                Find<Button>( Wizard, "Nextbutton" ).PerformClick();
            }
            Wizard.Close();
            return Pages;
        }

        private WordWizardForm NewWizard( ExportTypes Type )
        {
            WordExportProject WEP = new WordExportProject { TemplateFile = "template.doc", ExportDirectory = "documents", SelectedExportType = Type };
            return new WordWizardForm( WEP, new WordCustomProperties(), new WordStandardProperties(), Plugin.ClientList, Plugin.ProjectList );
        }

        [Fact]
        public void GeneralWizardSkipsTheSelectionPage()
        {
            List<Type> Pages = RunWizard( NewWizard( ExportTypes.General ), Page => { } );

            Assert.Equal( new[] { typeof( WordTemplatePageControl ), typeof( WordExportDirectoryPageControl ), typeof( WordClientTablePageControl ),
                                  typeof( WordProjectTablePageControl ), typeof( WordTaskCategoryTablePageControl ), typeof( WordTaskTablePageControl ) }, Pages );
        }

        [Fact]
        public void TaskCategoryWizardSelectsACheckedProjectsCategories()
        {
            WordWizardForm Wizard = NewWizard( ExportTypes.ProjectTasks );

            List<Type> Pages = RunWizard( Wizard, Page =>
            {
                if ( Page is WordProjectTaskCatPageControl )
                    ( (TreeView)Find<Control>( Page, "ClientProjectTaskcattreeView" ).Controls[0] ).Nodes[0].Checked = true;
            } );

            // Index 2 puts the selection page after the template and directory pages. With it the
            // wizard has seven pages, one more than the general export.
            Assert.Equal( typeof( WordProjectTaskCatPageControl ), Pages[2] );
            Assert.Equal( 7, Pages.Count );
            // The selection is stored as two parallel lists. The checked node gives the pairs
            // (1,1) and (1,2), so the project id repeats once for each of its two categories.
            Assert.Equal( new[] { 1, 1 }, Wizard.GetWordExportProject().idlist1 );
            Assert.Equal( new[] { 1, 2 }, Wizard.GetWordExportProject().idlist2 );
        }

        [Fact]
        public void TablePageTurnsItsSelectionIntoTableProperties()
        {
            WordExportProject WEP = new WordExportProject { TaskCatTableProperties = TestData.Table( true, "taskcategoryname" ) };
            WordTaskCategoryTablePageControl Page = new WordTaskCategoryTablePageControl();
            Page.SetWordCustomProperties( new WordCustomProperties() );
            Page.SetWordStandardProperties( new WordStandardProperties() );
            Page.SetWordExportProject( WEP );

            CheckedListBox List = (CheckedListBox)Find<Control>( Page, "propertiesSelectionControl" ).Controls[0];
            List.SetItemChecked( 0, true );
            // Called for its side effect: validating the page writes the checked items into the
            // project's table properties. The returned flag is not checked.
            Page.AreValuesValid();

            // Checking item 0 adds totaltimespend, and the expected order puts it ahead of the
            // column already in use. The title setting survives.
            Assert.Equal( new[] { "totaltimespend", "taskcategoryname" }, WEP.TaskCatTableProperties.UsedPropertiesCommands.ConvertAll( P => P.Command ) );
            Assert.True( WEP.TaskCatTableProperties.TitleVisible );
        }

        [Fact]
        public void ConfigurationFormEditsCopiesOfTheExportProjects()
        {
            WordExportProjectList Projects = new WordExportProjectList { new WordExportProject { Name = "First" } };
            WordConfigurationForm Form = new WordConfigurationForm( Plugin.ClientList, Plugin.ProjectList, Projects, new WordCustomProperties() );
            Form.Show();

            Find<Button>( Form, "Newbutton" ).PerformClick();
            Find<TextBox>( Form, "NametextBox" ).Text = "Second";
            Find<ComboBox>( Form, "ExportTypecomboBox" ).SelectedIndex = 3;
            // Index 0 is the original project again, so Delete removes First and leaves only the
            // new one.
            Find<ListBox>( Form, "WordExportProjectslistBox" ).SelectedIndex = 0;
            Find<Button>( Form, "Deletebutton" ).PerformClick();
            Form.Close();

            WordExportProject Only = Assert.Single( Form.GetWordExportProjectList() );
            Assert.Equal( "Second", Only.Name );
            Assert.Equal( ExportTypes.ProjectTasks, Only.SelectedExportType );
            // The caller's list still holds First, so the form edits and returns its own copies
            // instead of changing the list it was given.
            Assert.Equal( "First", Assert.Single( Projects ).Name );
        }
    }
}
