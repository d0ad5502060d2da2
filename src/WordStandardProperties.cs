/*
 * Builds fixed lists of built-in properties for the general, client, project, task category and
 * task levels. Each entry pairs the name shown to the user with the lowercase command that stands
 * for it, and the order of the Add calls is the order of the entries in each list. Every instance
 * builds its own lists in the constructor, so a caller that changes one instance's public lists
 * does not affect another; WordConfigurationForm creates a new instance for each wizard it opens.
 */
using CompanyName1.ProgramName1.Objects.DataStructures;
using DataObjects;

namespace WordExportPlugin
{
    /// <summary>
    /// The built-in commands of each level, with the names the table pages show for them
    /// </summary>
    public class WordStandardProperties
    {
        //Public data Members-------------------------------------------------------------
        public BasicPropertyList StandardGeneralProperties;
        public BasicPropertyList StandardClientProperties;
        public BasicPropertyList StandardProjectProperties;
        public BasicPropertyList StandardTaskCategoryProperties;
        public BasicPropertyList StandardTaskProperties;

        //Constructors--------------------------------------------------------------------
        /// <summary>
        /// Standard Constructor. The time spent entries use the commands of the calculated
        /// totals, as the default export projects do.
        /// </summary>
        public WordStandardProperties()
        {
            // The first argument of BasicProperty is the name shown and the second the command;
            // commands are lowercase with no spaces, e.g. "Current Date" becomes "currentdate".
            StandardGeneralProperties = new BasicPropertyList();
            StandardGeneralProperties.Add( new BasicProperty( "Total Time Spend", "totaltimespend" ) );
            StandardGeneralProperties.Add( new BasicProperty( "Current Date", "currentdate" ) );
            StandardGeneralProperties.Add( new BasicProperty( "Start Date", "startdate" ) );
            StandardGeneralProperties.Add( new BasicProperty( "End Date", "enddate" ) );

            StandardClientProperties = new BasicPropertyList();
            StandardClientProperties.Add( new BasicProperty( "Client Company Name", "clientcompanyname" ) );
            StandardClientProperties.Add( new BasicProperty( "Client Contact Person Given Name", "clientcontactpersongivenname" ) );
            StandardClientProperties.Add( new BasicProperty( "Client Contact Person Surname", "clientcontactpersonsurname" ) );
            StandardClientProperties.Add( new BasicProperty( "Client Contact Person Gender", "clientcontactpersongender" ) );
            StandardClientProperties.Add( new BasicProperty( "Client Contact Person Title", "clientcontactpersontitle" ) );
            // Name and command need not match word for word: "Client Street" uses the command
            // "clientstreetname". Changing a command string changes which command the entry stands
            // for, while the name only changes what the user sees.
            StandardClientProperties.Add( new BasicProperty( "Client Street", "clientstreetname" ) );
            StandardClientProperties.Add( new BasicProperty( "Client Street Number", "clientstreetnumber" ) );
            StandardClientProperties.Add( new BasicProperty( "Client Zip Code", "clientzipcode" ) );
            StandardClientProperties.Add( new BasicProperty( "Client City", "clientcity" ) );
            StandardClientProperties.Add( new BasicProperty( "Client State", "clientstate" ) );
            StandardClientProperties.Add( new BasicProperty( "Client Country", "clientcountry" ) );
            StandardClientProperties.Add( new BasicProperty( "Client Telephone", "clienttelephone" ) );
            StandardClientProperties.Add( new BasicProperty( "Client ID", "clientid" ) );
            // The client, project, task category and task lists each have a time spent entry whose
            // command is the level name followed by "timespend", alongside "totaltimespend" in the
            // general list.
            StandardClientProperties.Add( new BasicProperty( "Client Time Spend", "clienttimespend" ) );

            StandardProjectProperties = new BasicPropertyList();
            StandardProjectProperties.Add( new BasicProperty( "Project Name", "projectname" ) );
            StandardProjectProperties.Add( new BasicProperty( "Project ID", "projectid" ) );
            StandardProjectProperties.Add( new BasicProperty( "Project Time Spend", "projecttimespend" ) );

            StandardTaskCategoryProperties = new BasicPropertyList();
            StandardTaskCategoryProperties.Add( new BasicProperty( "Task Category Name", "taskcategoryname" ) );
            StandardTaskCategoryProperties.Add( new BasicProperty( "Task Category ID", "taskcategoryid" ) );
            StandardTaskCategoryProperties.Add( new BasicProperty( "Task Category Time Spend", "taskcategorytimespend" ) );

            StandardTaskProperties = new BasicPropertyList();
            StandardTaskProperties.Add( new BasicProperty( "Task Name", "taskname" ) );
            StandardTaskProperties.Add( new BasicProperty( "Task ID", "taskid" ) );
            // Tasks carry start and end date commands of their own, separate from the general
            // "startdate" and "enddate".
            StandardTaskProperties.Add( new BasicProperty( "Task Start Date", "taskstartdate" ) );
            StandardTaskProperties.Add( new BasicProperty( "Task End Date", "taskenddate" ) );
            StandardTaskProperties.Add( new BasicProperty( "Task Time Spend", "tasktimespend" ) );
            StandardTaskProperties.Add( new BasicProperty( "Task Description", "taskdescription" ) );
        }
    }
}
