/*
 * Builds the plug-in and the table settings that the tests share. NewWord reads the sample data
 * from SampleData.xml beside the assembly, AddCustomProperties passes a WordCustomProperties set
 * to the plug-in level by level, and Table builds an export table's column list. Tests run one at
 * a time because they share files beside the assembly, such as the saved settings.
 */
using System.IO;
using System.Xml.Serialization;
using CompanyName1.ProgramName1;
using CompanyName1.ProgramName1.Objects.DataStructures;
using DataObjects;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace WordExportPlugin.Tests
{
    /// <summary>
    /// The stand-in program's sample data, handed to a new plug-in as the program does
    /// </summary>
    static class TestData
    {
        /// <summary>
        /// Deserializes the file on every call, so a test can change its copy without affecting
        /// others, as the midnight task test does.
        /// </summary>
        public static Word NewWord()
        {
            ProgramData Data;
            using ( StreamReader Reader = new StreamReader( Path.Combine( System.AppDomain.CurrentDomain.BaseDirectory, "SampleData.xml" ) ) )
            {
                Data = (ProgramData)new XmlSerializer( typeof( ProgramData ) ).Deserialize( Reader );
            }
            return new Word { ClientList = Data.ClientList, ProjectList = Data.ProjectList, TaskList = Data.TaskList };
        }

        public static void AddCustomProperties( Word Plugin, WordCustomProperties WCP )
        {
            Plugin.AddCustomProperties( Plugin.ClientList, Plugin.ProjectList, Plugin.TaskList,
                                        WCP.GeneralCustomProperties, WCP.ClientCustomProperties, WCP.ProjectCustomProperties,
                                        WCP.TaskCategoryCustomProperties, WCP.TaskCustomProperties );
        }

        public static TableProperties Table( bool TitleVisible, params string[] Commands )
        {
            BasicPropertyList Used = new BasicPropertyList();
            // The header text is the upper-cased command, which is why exported tables start with
            // rows like TASKNAME | TASKTIMESPEND.
            foreach ( string Command in Commands )
                Used.Add( new BasicProperty( Command.ToUpper(), Command ) );
            return new TableProperties( Used, TitleVisible );
        }
    }
}
