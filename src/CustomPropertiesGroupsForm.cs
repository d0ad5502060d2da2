/*
 * Lets the user edit four groups of Word custom properties (task, task category, project and
 * general) on a private copy of a WordCustomProperties object. The constructor clones the caller's
 * object. Each edit button opens a CustomPropertiesForm on one group's list and writes the
 * returned list back into the copy only when that dialog ends with OK. When this dialog closes,
 * the caller reads the copy through GetWordCustomProperties, so cancelling here leaves the
 * caller's original object untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using CompanyName1.ProgramName1.Objects.DataStructures;
using CompanyName1.ProgramName1.Objects.DataStructures.Enums;

namespace WordExportPlugin
{  
    /// <summary>
    /// Form to view the custom properties groups.
    /// </summary>
    public class CustomPropertiesGroupsForm : Form
    {
        //Local datamembers-------------------------------------------------------------------
        private WordCustomProperties UsedWordCustomProperties;
        /// <summary>
        /// Its Cancel DialogResult, together with its role as the form's CancelButton, lets both a
        /// click and the Esc key close the dialog with Cancel. With ControlBox off, this button and
        /// Ok are the only ways to close it.
        /// </summary>
        private Button Cancelbutton;
        private Button Okbutton;
        private Button GeneralCustomPropbutton;
        private Button ProjectCustomPropbutton;
        private Button TaskCatCustomPropbutton;
        private Button TaskCustomPropbutton;
        private System.ComponentModel.Container components = null;

        //Constructors------------------------------------------------------------------------
        /// <summary>
        /// Standard Constructor
        /// </summary>
        /// <param name="CustomProperties">The Word custom Properties</param>
        public CustomPropertiesGroupsForm( WordCustomProperties CustomProperties )
        {
            // If building the controls or cloning fails, the half-built form is disposed and the
            // same exception is rethrown, so the caller never gets a partly set up window.
            try
            {
                InitializeComponent();
                // Working on a clone keeps the caller's properties unchanged until it chooses to
                // take the result; the as-cast gives null if Clone returns some other type.
                UsedWordCustomProperties = CustomProperties.Clone() as WordCustomProperties;
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }    
        }
        
        //Public Methods --------------------------------------------------------------------------
        /// <summary>
        /// Get the used custom word properties
        /// </summary>
        /// <returns>The used custom word properties</returns>
        public WordCustomProperties GetWordCustomProperties()
        {
            // Returns the edited copy, not the object passed in. It includes every sub-dialog that
            // ended with OK even if this dialog was cancelled, so the caller must check
            // ShowDialog's result before using it.
            return UsedWordCustomProperties;
        }

        //Windows Form Designer generated code

        private void DisposeComponents()
        {
            if (components != null) 
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    // Calling the base in finally releases the form's own handles even if
                    // disposing the components throws.
                    base.Dispose( true );
                }
            }
            else
            {
                base.Dispose( false );
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Cancelbutton = new System.Windows.Forms.Button();
            this.Okbutton = new System.Windows.Forms.Button();
            this.GeneralCustomPropbutton = new System.Windows.Forms.Button();
            this.ProjectCustomPropbutton = new System.Windows.Forms.Button();
            this.TaskCatCustomPropbutton = new System.Windows.Forms.Button();
            this.TaskCustomPropbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Cancelbutton
            // 
            this.Cancelbutton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancelbutton.Location = new System.Drawing.Point( 136, 193);
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size( 75, 23 );
            this.Cancelbutton.TabIndex = 7;
            this.Cancelbutton.Text = "Cancel";
            this.Cancelbutton.UseVisualStyleBackColor = true;
            // 
            // Okbutton
            // 
            this.Okbutton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Okbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Okbutton.Location = new System.Drawing.Point( 50, 193);
            this.Okbutton.Name = "Okbutton";
            this.Okbutton.Size = new System.Drawing.Size( 75, 23 );
            this.Okbutton.TabIndex = 6;
            this.Okbutton.Text = "Ok";
            this.Okbutton.UseVisualStyleBackColor = true;
            // 
            // GeneralCustomPropbutton
            // 
            this.GeneralCustomPropbutton.Location = new System.Drawing.Point( 12, 148 );
            this.GeneralCustomPropbutton.Name = "GeneralCustomPropbutton";
            this.GeneralCustomPropbutton.Size = new System.Drawing.Size( 199, 23 );
            this.GeneralCustomPropbutton.TabIndex = 41;
            this.GeneralCustomPropbutton.Text = "Edit General custom properties";
            this.GeneralCustomPropbutton.UseVisualStyleBackColor = true;
            this.GeneralCustomPropbutton.Click += new System.EventHandler( this.GeneralCustomPropbutton_Click );
            // 
            // ProjectCustomPropbutton
            // 
            this.ProjectCustomPropbutton.Location = new System.Drawing.Point( 12, 108 );
            this.ProjectCustomPropbutton.Name = "ProjectCustomPropbutton";
            this.ProjectCustomPropbutton.Size = new System.Drawing.Size( 199, 23 );
            this.ProjectCustomPropbutton.TabIndex = 40;
            this.ProjectCustomPropbutton.Text = "Edit project custom properties";
            this.ProjectCustomPropbutton.UseVisualStyleBackColor = true;
            this.ProjectCustomPropbutton.Click += new System.EventHandler( this.ProjectCustomPropbutton_Click );
            // 
            // TaskCatCustomPropbutton
            // 
            this.TaskCatCustomPropbutton.Location = new System.Drawing.Point( 12, 65 );
            this.TaskCatCustomPropbutton.Name = "TaskCatCustomPropbutton";
            this.TaskCatCustomPropbutton.Size = new System.Drawing.Size( 199, 23 );
            this.TaskCatCustomPropbutton.TabIndex = 39;
            this.TaskCatCustomPropbutton.Text = "Edit task Category custom properties";
            this.TaskCatCustomPropbutton.UseVisualStyleBackColor = true;
            this.TaskCatCustomPropbutton.Click += new System.EventHandler( this.TaskCatCustomPropbutton_Click );
            // 
            // TaskCustomPropbutton
            // 
            this.TaskCustomPropbutton.Location = new System.Drawing.Point( 12, 21 );
            this.TaskCustomPropbutton.Name = "TaskCustomPropbutton";
            this.TaskCustomPropbutton.Size = new System.Drawing.Size( 199, 23 );
            this.TaskCustomPropbutton.TabIndex = 38;
            this.TaskCustomPropbutton.Text = "Edit task custom properties";
            this.TaskCustomPropbutton.UseVisualStyleBackColor = true;
            this.TaskCustomPropbutton.Click += new System.EventHandler( this.TaskCustomPropbutton_Click );
            // 
            // CustomPropertiesGroupsForm
            // 
            this.AcceptButton = this.Okbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancelbutton;
            this.ClientSize = new System.Drawing.Size( 223, 228 );
            this.ControlBox = false;
            this.Controls.Add( this.GeneralCustomPropbutton );
            this.Controls.Add( this.ProjectCustomPropbutton );
            this.Controls.Add( this.TaskCatCustomPropbutton );
            this.Controls.Add( this.TaskCustomPropbutton );
            this.Controls.Add( this.Cancelbutton );
            this.Controls.Add( this.Okbutton );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomPropertiesGroupsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Properties";
            this.ResumeLayout( false );

        }
        #endregion

        private void TaskCustomPropbutton_Click( object sender, EventArgs e )
        {
            CustomPropertiesForm Cf = null;
            Cf = new CustomPropertiesForm( UsedWordCustomProperties.TaskCustomProperties );
            // Only an OK result replaces the task list in the copy; Cancel leaves it unchanged,
            // and the sub-form is disposed after either result.
            if ( Cf.ShowDialog() == DialogResult.OK )
            {
                UsedWordCustomProperties.TaskCustomProperties = Cf.GetCustomPropertiesList();
            }
            Cf.Dispose();
        }

        private void TaskCatCustomPropbutton_Click( object sender, EventArgs e )
        {
            CustomPropertiesForm Cf = null;
            Cf = new CustomPropertiesForm( UsedWordCustomProperties.TaskCategoryCustomProperties );
            if ( Cf.ShowDialog() == DialogResult.OK )
            {
                UsedWordCustomProperties.TaskCategoryCustomProperties = Cf.GetCustomPropertiesList();
            }
            Cf.Dispose();
        }

        private void ProjectCustomPropbutton_Click( object sender, EventArgs e )
        {
            CustomPropertiesForm Cf = null;
            Cf = new CustomPropertiesForm( UsedWordCustomProperties.ProjectCustomProperties );
            if ( Cf.ShowDialog() == DialogResult.OK )
            {
                UsedWordCustomProperties.ProjectCustomProperties = Cf.GetCustomPropertiesList();
            }
            Cf.Dispose();
        }

        private void GeneralCustomPropbutton_Click( object sender, EventArgs e )
        {
            CustomPropertiesForm Cf = null;
            Cf = new CustomPropertiesForm( UsedWordCustomProperties.GeneralCustomProperties );
            if ( Cf.ShowDialog() == DialogResult.OK )
            {
                UsedWordCustomProperties.GeneralCustomProperties = Cf.GetCustomPropertiesList();
            }
            Cf.Dispose();
        }       
    }
}
