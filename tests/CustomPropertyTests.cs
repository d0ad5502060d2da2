/*
 * Checks how custom properties are defined, resolved and edited. The List helper wraps a single
 * property of a given type, and TestData.AddCustomProperties attaches the lists to the sample
 * data. The tests then read values back through the plug-in's lookup and calculation methods, or
 * through the editing form's grid.
 */
using System.Windows.Forms;
using CompanyName1.ProgramName1.Objects.DataStructures;
using CompanyName1.ProgramName1.Objects.DataStructures.Enums;
using Xunit;

namespace WordExportPlugin.Tests
{
    public class CustomPropertyTests
    {
        private readonly Word Plugin = TestData.NewWord();

        /// <summary>
        /// Uses the command as both name and command, with the normal display string.
        /// </summary>
        private static CustomPropertyList List( string Command, CustomPropertyTypes Type, string Value )
        {
            return new CustomPropertyList { new CustomProperty( Command, Command, Type, CustomPropertyDisplayString.Normal, Value ) };
        }

        /// <summary>
        /// Positions are indices into the sample lists, and -1 leaves that level unselected.
        /// </summary>
        private string Value( string Command, int ClientPos, int ProjPos, int TaskCatPos, int TaskPos )
        {
            return Plugin.GetPropertyValue( Command, Plugin.ClientList, Plugin.ProjectList, Plugin.TaskList, ClientPos, ProjPos, TaskCatPos, TaskPos );
        }

        [Fact]
        public void AggregatedCalculationComputesItsExpression()
        {
            WordCustomProperties WCP = new WordCustomProperties();
            WCP.GeneralCustomProperties = List( "hourlyrate", CustomPropertyTypes.String, "50" );
            WCP.TaskCategoryCustomProperties = List( "totaltaskcat", CustomPropertyTypes.AggregatedCalculation, "#hourlyrate# * #taskcategorytimespend# / 60" );
            TestData.AddCustomProperties( Plugin, WCP );

            // 125 is 50 * 150 / 60: the hourly rate times the 150 minutes of the first project's
            // first category, turned into hours.
            Assert.Equal( "125", Plugin.GetText( "totaltaskcat", -1, 0, 0, -1, Plugin.ClientList, Plugin.ProjectList, Plugin.TaskList ) );
            // 56 is (3 * 2) + 50, so the project at position 2 has id 3, and the general rate is
            // still visible at project level.
            Assert.Equal( 56, Plugin.GetCalculationFromText( "(#projectid# * 2) + #hourlyrate#", Plugin.ClientList, Plugin.ProjectList, Plugin.TaskList, -1, 2, -1, -1 ) );
        }

        [Fact]
        public void CommandIsLookedUpFromTaskToGeneral()
        {
            WordCustomProperties WCP = new WordCustomProperties();
            WCP.TaskCustomProperties = List( "rate", CustomPropertyTypes.String, "task" );
            WCP.TaskCategoryCustomProperties = List( "rate", CustomPropertyTypes.String, "category" );
            WCP.ProjectCustomProperties = List( "rate", CustomPropertyTypes.String, "project" );
            WCP.ClientCustomProperties = List( "rate", CustomPropertyTypes.String, "client" );
            WCP.GeneralCustomProperties = List( "rate", CustomPropertyTypes.String, "general" );
            TestData.AddCustomProperties( Plugin, WCP );

            // The deepest level with a selected position wins. Clearing positions from the right
            // falls back through category, project and client to the general value.
            Assert.Equal( "task", Value( "rate", 0, 0, 0, 0 ) );
            Assert.Equal( "category", Value( "rate", 0, 0, 0, -1 ) );
            Assert.Equal( "project", Value( "rate", 0, 0, -1, -1 ) );
            Assert.Equal( "client", Value( "rate", 0, -1, -1, -1 ) );
            Assert.Equal( "general", Value( "rate", -1, -1, -1, -1 ) );
            // An unknown command yields "0" rather than an error.
            Assert.Equal( "0", Value( "none", 0, 0, 0, 0 ) );
        }

        [Fact]
        public void FormKeepsTheGridRowsOnOk()
        {
            CustomPropertyList Properties = List( "rate", CustomPropertyTypes.String, "50" );
            CustomPropertiesForm Form = new CustomPropertiesForm( Properties );
            Form.Show();
            DataGridView Grid = (DataGridView)Form.Controls.Find( "PropertiesdataGridView", true )[0];

            // Cell 4 holds the value. The added row's cells follow the order name, command, type,
            // display string, value.
            Grid.Rows[0].Cells[4].Value = "60";
            Grid.Rows.Add( "Total", "total", "AggregatedCalculation", "Hours", "#rate# * 2" );
            ( (Button)Form.Controls.Find( "Okbutton", true )[0] ).PerformClick();
            Form.Close();

            CustomPropertyList Result = Form.GetCustomPropertiesList();
            Assert.Equal( new[] { "60", "#rate# * 2" }, Result.ConvertAll( P => P.Value ) );
            Assert.Equal( CustomPropertyTypes.AggregatedCalculation, Result[1].CustomPropertyType );
            Assert.Equal( CustomPropertyDisplayString.Hours, Result[1].CustomPropertyDisplayString );
            // The caller's list keeps 50, so the form edits a copy and hands the result back
            // through GetCustomPropertiesList.
            Assert.Equal( "50", Properties[0].Value );
        }
    }
}
