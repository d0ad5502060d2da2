using System;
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
    public partial class WordProjectTablePageControl : WordWizardBasePageControl
    {
        /// <summary>
        /// Creates an instance of the <see cref="WordProjectTablePageControl" /> class.
        /// </summary>
        public WordProjectTablePageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the user control which represents the next wizard page
        /// </summary>
        /// <returns>The next wizard page user control, NULL if this is the last wizard page</returns>
        public override WordWizardBasePageControl NextControl()
        {
            // The project table page is always followed by the task category table page.
            return new WordTaskCategoryTablePageControl();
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
        /// Builds the column list only once all three inputs are set. Each setter calls this, so
        /// calls made before the last input arrives return early, whatever order the wizard
        /// supplies them in.
        /// </summary>
        public void Initialize()
        {
            BasicPropertyList AvailableProperties = null;

            //Check if everything is set correctly if not give up!
            if (WordCustomProperties == null || WordStandardProperties == null || WordExportProject == null)
                return;


            //Combine all properties into one BasicPropertyList
            AvailableProperties = new BasicPropertyList();
            // The project table offers standard general, client and project properties, followed
            // by the custom properties of the same three groups. Client and general fields can
            // therefore be project table columns too.
            AvailableProperties.AddRange(WordStandardProperties.StandardGeneralProperties);
            AvailableProperties.AddRange(WordStandardProperties.StandardClientProperties);
            AvailableProperties.AddRange(WordStandardProperties.StandardProjectProperties);

            AvailableProperties.AddRange(WordCustomProperties.GeneralCustomProperties.ToBasicPropertyList());
            AvailableProperties.AddRange(WordCustomProperties.ClientCustomProperties.ToBasicPropertyList());
            AvailableProperties.AddRange(WordCustomProperties.ProjectCustomProperties.ToBasicPropertyList());


            // If this table has no saved settings, no column is preselected and the title stays
            // hidden.
            if (WordExportProject.ProjectTableProperties != null)
            {
                propertiesSelectionControl.Set(AvailableProperties, WordExportProject.ProjectTableProperties.UsedPropertiesCommands);
                TitlecheckBox.Checked = WordExportProject.ProjectTableProperties.TitleVisible;
            }
            else
            {
                propertiesSelectionControl.Set(AvailableProperties, new BasicPropertyList());
                TitlecheckBox.Checked = false;
            }
        }

        public override bool AreValuesValid()
        {
            // Always replaces the stored project table settings and returns true. An empty column
            // selection is accepted.
            WordExportProject.ProjectTableProperties = new TableProperties(propertiesSelectionControl.GetSelectedProperties(), TitlecheckBox.Checked);
            return true;
        }

        private void propertiesSelectionControl_Load(object sender, EventArgs e)
        {

        }
    }
}
