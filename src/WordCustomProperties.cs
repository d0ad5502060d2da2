using System;
using CompanyName1.ProgramName1.Objects.DataStructures;

namespace WordExportPlugin
{
    /// <summary>
    /// The custom properties of each level, as they are stored
    /// </summary>
    public class WordCustomProperties : ICloneable
    {
        //Public data Members-------------------------------------------------------------
        public CustomPropertyList GeneralCustomProperties;
        public CustomPropertyList ClientCustomProperties;
        public CustomPropertyList ProjectCustomProperties;
        public CustomPropertyList TaskCategoryCustomProperties;
        public CustomPropertyList TaskCustomProperties;

        //Constructors--------------------------------------------------------------------
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="WCP">Object to copy</param>
        public WordCustomProperties( WordCustomProperties WCP )
        {
            GeneralCustomProperties = WCP.GeneralCustomProperties.Clone();
            ClientCustomProperties = WCP.ClientCustomProperties.Clone();
            ProjectCustomProperties = WCP.ProjectCustomProperties.Clone();
            TaskCategoryCustomProperties = WCP.TaskCategoryCustomProperties.Clone();
            TaskCustomProperties = WCP.TaskCustomProperties.Clone();
        }

        /// <summary>
        /// Standard Constructor
        /// </summary>
        public WordCustomProperties()
        {
            GeneralCustomProperties = new CustomPropertyList();
            ClientCustomProperties = new CustomPropertyList();
            ProjectCustomProperties = new CustomPropertyList();
            TaskCategoryCustomProperties = new CustomPropertyList();
            TaskCustomProperties = new CustomPropertyList();
        }

        //Public Methods------------------------------------------------------------------
        /// <summary>
        /// Clone the current class to a duplicate
        /// </summary>
        /// <returns>The cloned class</returns>
        public virtual object Clone()
        {
            return new WordCustomProperties( this );
        }
    }
}
