/*
 * Holds the plugin's main settings, the file names of the export projects list and of the custom
 * properties file, in a form XmlSerializer can read and write. Clone goes through the copy
 * constructor to produce a separate instance.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace WordExportPlugin
{
    /// <summary>
    /// Used for serialization of plugin settings
    /// </summary>
    public class WordConfiguration : ICloneable
    {
        //Public data Members-------------------------------------------------------------
        public string WordProjectsFileName;
        public string WordCustomPropertiesFilename;

        //Constructors--------------------------------------------------------------------
        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="WC">Object to copy</param>
        public WordConfiguration( WordConfiguration WC )
        {
            // string.Clone returns the same immutable instance, so only references are copied. A
            // null field in WC throws here, and the default constructor's empty strings prevent
            // that.
            WordProjectsFileName = WC.WordProjectsFileName.Clone() as string;
            WordCustomPropertiesFilename = WC.WordCustomPropertiesFilename.Clone() as string;
        }

        /// <summary>
        /// Standard Constructor
        /// </summary>
        public WordConfiguration()
        {
            WordProjectsFileName="";
            WordCustomPropertiesFilename="";
        }

        //Public Methods------------------------------------------------------------------
        /// <summary>
        /// Clone the current class to a duplicate
        /// </summary>
        /// <returns>The cloned clsss</returns>
        public virtual object Clone()
        {
            return new WordConfiguration( this );
        }
    }
}
