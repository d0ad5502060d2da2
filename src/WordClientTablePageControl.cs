using System.Collections.Generic;
using CompanyName1.ProgramName1.Objects.DataStructures;
using DataObjects;
using ProgramName1Objects;

namespace WordExportPlugin
{
    /// <summary>
    /// This wizard page control is used to select the custom properties
    /// which must be exported to the word document
    /// </summary>
    public partial class WordClientTablePageControl : WordWizardBasePageControl
    {
        /// <summary>
        /// Creates an instance of the <see cref="WordClientTablePageControl" /> class.
        /// </summary>
        public WordClientTablePageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the user control which represents the next wizard page
        /// </summary>
        /// <returns>The next wizard page user control, NULL if this is the last wizard page</returns>
        public override WordWizardBasePageControl NextControl()
        {
            // The client table page is followed by the project table page for every export type.
            return new WordProjectTablePageControl();
        }

        /// <summary>
        /// Sets the WordCustomProperties
        /// </summary>
        /// <param name="WordCustomProperties"></param>
        public override void SetWordCustomProperties(WordCustomProperties WordCustomProperties)
        {
            this.WordCustomProperties = WordCustomProperties;
            Initialize();
            
        }


        public override void SetWordStandardProperties(WordStandardProperties WordStandardProperties)
        {
            this.WordStandardProperties = WordStandardProperties;
            Initialize();
        }


        public override void SetWordExportProject(WordExportProject WordExportProject)
        {
            this.WordExportProject = WordExportProject;
            Initialize();
        }


        /// <summary>
        /// Same flow as the project table page, but without project properties. It returns early
        /// until custom properties, standard properties and the export project are all set.
        /// </summary>
        public void Initialize()
        {
            BasicPropertyList AvailableProperties = null;

            //Check if everything is set correctly if not give up!
            if (WordCustomProperties == null || WordStandardProperties == null || WordExportProject == null)
                return;


            //Combine all properties into one BasicPropertyList
            AvailableProperties = new BasicPropertyList();
            // Only general and client properties are offered here, standard ones first and then
            // custom ones.
            AvailableProperties.AddRange(WordStandardProperties.StandardGeneralProperties);
            AvailableProperties.AddRange(WordStandardProperties.StandardClientProperties);

            AvailableProperties.AddRange(WordCustomProperties.GeneralCustomProperties.ToBasicPropertyList());
            AvailableProperties.AddRange(WordCustomProperties.ClientCustomProperties.ToBasicPropertyList());


            // If no client table settings are saved, no column is preselected and the title is
            // unchecked.
            if (WordExportProject.ClientTableProperties != null)
            {
                propertiesSelectionControl.Set(AvailableProperties, WordExportProject.ClientTableProperties.UsedPropertiesCommands);
                TitlecheckBox.Checked = WordExportProject.ClientTableProperties.TitleVisible;
            }
            else
            {
                propertiesSelectionControl.Set(AvailableProperties, new BasicPropertyList());
                TitlecheckBox.Checked = false;
            }
        }


        public override bool AreValuesValid()
        {
            // Always overwrites the stored client table settings and accepts any selection,
            // including no columns.
            WordExportProject.ClientTableProperties = new TableProperties(propertiesSelectionControl.GetSelectedProperties(), TitlecheckBox.Checked);
            return true;
        }
    }
}
