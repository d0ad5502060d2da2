// Stand-in for the data structures of the time-registration program that loads the plug-in.
// Only the members the plug-in uses; plain classes that XmlSerializer reads and writes.
using System;
using System.Collections.Generic;
using CompanyName1.ProgramName1.Objects.DataStructures.Enums;
using DataObjects;

namespace CompanyName1.ProgramName1.Objects.DataStructures.Enums
{
    public enum CustomPropertyTypes { String, Calculate, AggregatedCalculation }

    public enum CustomPropertyDisplayString { Normal, Hours }

    public enum GenderTypes { Unknown, Male, Female }

    /// <summary>
    /// One export type goes by several names, so each group is one value with its aliases.
    /// </summary>
    public enum ExportTypes
    {
        All = 0, General = All,
        Client = 1, Clients = Client,
        Project = 2, Projects = Project, ProjectTable = Project,
        TaskCat = 3, ProjectTasks = TaskCat, Tasks = TaskCat
    }
}

namespace DataObjects
{
    public class BasicPropertyList : List<CompanyName1.ProgramName1.Objects.DataStructures.BasicProperty>
    {
    }
}

namespace CompanyName1.ProgramName1.Objects.DataStructures
{
    public class BasicProperty
    {
        public string Name { get; set; }
        public string Command { get; set; }

        public BasicProperty()
        {
        }

        public BasicProperty( string Name, string Command )
        {
            this.Name = Name;
            this.Command = Command;
        }
    }

    public class TableProperties
    {
        public BasicPropertyList UsedPropertiesCommands = new BasicPropertyList();
        public bool TitleVisible;

        public TableProperties()
        {
        }

        public TableProperties( BasicPropertyList UsedPropertiesCommands, bool TitleVisible )
        {
            this.UsedPropertiesCommands = UsedPropertiesCommands;
            this.TitleVisible = TitleVisible;
        }
    }

    public class CustomProperty
    {
        public string Name;
        public string Command;
        public CustomPropertyTypes CustomPropertyType;
        public CustomPropertyDisplayString CustomPropertyDisplayString;
        public string Value;

        public CustomProperty()
        {
        }

        public CustomProperty( string Name, string Command, CustomPropertyTypes CustomPropertyType,
                               CustomPropertyDisplayString CustomPropertyDisplayString, string Value )
        {
            this.Name = Name;
            this.Command = Command;
            this.CustomPropertyType = CustomPropertyType;
            this.CustomPropertyDisplayString = CustomPropertyDisplayString;
            this.Value = Value;
        }

        public object Clone()
        {
            return new CustomProperty( Name, Command, CustomPropertyType, CustomPropertyDisplayString, Value );
        }

        /// <summary>
        /// Hours shows a minute count as hours:minutes, for example 150 as "2:30".
        /// </summary>
        public static string ConvertToDisplayValue( CustomPropertyDisplayString DisplayString, double Value )
        {
            if ( DisplayString == CustomPropertyDisplayString.Hours )
            {
                int Minutes = (int)Math.Round( Value );
                return ( Minutes / 60 ) + ":" + Math.Abs( Minutes % 60 ).ToString( "00" );
            }
            return Value.ToString();
        }

        public override string ToString()
        {
            double Number;
            if ( CustomPropertyDisplayString == CustomPropertyDisplayString.Hours && double.TryParse( Value, out Number ) )
            {
                return ConvertToDisplayValue( CustomPropertyDisplayString, Number );
            }
            return Value;
        }
    }

    public class CustomPropertyList : List<CustomProperty>
    {
        public CustomPropertyList Clone()
        {
            CustomPropertyList Copy = new CustomPropertyList();
            foreach ( CustomProperty Property in this )
                Copy.Add( (CustomProperty)Property.Clone() );
            return Copy;
        }

        public BasicPropertyList ToBasicPropertyList()
        {
            BasicPropertyList List = new BasicPropertyList();
            foreach ( CustomProperty Property in this )
                List.Add( new BasicProperty( Property.Name, Property.Command ) );
            return List;
        }
    }

    public class PrememberDateTime
    {
        public DateTime Value;

        public PrememberDateTime()
        {
        }

        public PrememberDateTime( DateTime Value )
        {
            this.Value = Value;
        }

        public int Hour { get { return Value.Hour; } }
        public int Minute { get { return Value.Minute; } }

        public string ToString( string DateFormat )
        {
            return Value.ToString( DateFormat );
        }

        public string ToString( string DateFormat, string TimeFormat )
        {
            return Value.ToString( DateFormat ) + " " + Value.ToString( TimeFormat );
        }
    }

    public class Client
    {
        public int id;
        public string CompanyName;
        public string ContactPerson1givenname;
        public string ContactPerson1surname;
        public string ContactPerson1title;
        public GenderTypes ContactPersonGender;
        public string Street;
        public string Number;
        public string ZipCode;
        public string City;
        public string State;
        public string Country;
        public string Telephone;
        public List<int> ProjectIdList = new List<int>();
        public CustomPropertyList CPL = new CustomPropertyList();
    }

    public class ClientList : List<Client>
    {
    }

    public class TaskCategory
    {
        public int id;
        public string Name;
        public CustomPropertyList CPL = new CustomPropertyList();
    }

    public class TaskCategoryList : List<TaskCategory>
    {
    }

    public class Project
    {
        public int id;
        public string Name;
        public TaskCategoryList TCL = new TaskCategoryList();
        public CustomPropertyList CPL = new CustomPropertyList();
    }

    public class ProjectList : List<Project>
    {
    }

    public class Task
    {
        public int id;
        public int Projectid;
        public int Categoryid;
        public string Title;
        public string Description;
        public PrememberDateTime StartDateTime = new PrememberDateTime();
        public PrememberDateTime EndDateTime = new PrememberDateTime();
        public CustomPropertyList CPL = new CustomPropertyList();
    }

    public class TaskList : List<Task>
    {
    }
}
