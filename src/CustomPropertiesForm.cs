/*
 * Shows a list of custom properties in an editable grid and, when Ok is pressed, rebuilds the list
 * from the grid rows. The constructor clones the given list and writes one row per property, with
 * the type and display as enum names so they match the combo box items built from Enum.GetNames.
 * Okbutton_Click parses those names back into enum values. GetCustomPropertiesList hands out
 * whichever list the form holds at that moment: the rebuilt one after Ok, or the untouched clone
 * after Cancel.
 */
using System;
using System.Windows.Forms;
using CompanyName1.ProgramName1.Objects.DataStructures;
using CompanyName1.ProgramName1.Objects.DataStructures.Enums;

namespace WordExportPlugin
{
    /// <summary>
    /// Form to add, change and delete the custom properties of one group.
    /// </summary>
    public class CustomPropertiesForm : Form
    {
        //Local datamembers-------------------------------------------------------------------
        private CustomPropertyList UsedCustomProperties;
        private DataGridView PropertiesdataGridView;
        private DataGridViewTextBoxColumn NameColumn;
        private DataGridViewTextBoxColumn CommandColumn;
        private DataGridViewComboBoxColumn TypeColumn;
        private DataGridViewComboBoxColumn DisplayColumn;
        private DataGridViewTextBoxColumn ValueColumn;
        private Button Cancelbutton;
        private Button Okbutton;
        private System.ComponentModel.Container components = null;

        //Constructors------------------------------------------------------------------------
        /// <summary>
        /// Standard Constructor
        /// </summary>
        /// <param name="CustomProperties">The custom properties to edit</param>
        public CustomPropertiesForm( CustomPropertyList CustomProperties )
        {
            // If InitializeComponent or filling the grid throws, the half-built form is disposed
            // before the exception goes on, so its controls are not left behind.
            try
            {
                InitializeComponent();
                // The grid works on a clone, so the list the caller passed in is not changed by
                // this form.
                UsedCustomProperties = CustomProperties.Clone();
                foreach ( CustomProperty CP in UsedCustomProperties )
                {
                    // Values are given in the same order as the columns were added in
                    // InitializeComponent: Name, Command, Type, Display, Value.
                    PropertiesdataGridView.Rows.Add( CP.Name, CP.Command, CP.CustomPropertyType.ToString(),
                                                     CP.CustomPropertyDisplayString.ToString(), CP.Value );
                }
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }
        }

        //Public Methods --------------------------------------------------------------------------
        /// <summary>
        /// Get the custom properties as they were left with Ok
        /// </summary>
        /// <returns>The custom properties</returns>
        public CustomPropertyList GetCustomPropertiesList()
        {
            // Before Ok this is still the clone made in the constructor, because Okbutton_Click is
            // the only place that replaces it.
            return UsedCustomProperties;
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
            // The components are released only when disposing; base.Dispose runs in the finally so
            // it still happens if releasing them throws.
            if ( disposing )
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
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
            this.PropertiesdataGridView = new System.Windows.Forms.DataGridView();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CommandColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TypeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.DisplayColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cancelbutton = new System.Windows.Forms.Button();
            this.Okbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // PropertiesdataGridView
            // 
            this.PropertiesdataGridView.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.PropertiesdataGridView.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.CommandColumn,
            this.TypeColumn,
            this.DisplayColumn,
            this.ValueColumn} );
            this.PropertiesdataGridView.Location = new System.Drawing.Point( 12, 12 );
            this.PropertiesdataGridView.Name = "PropertiesdataGridView";
            this.PropertiesdataGridView.Size = new System.Drawing.Size( 610, 260 );
            this.PropertiesdataGridView.TabIndex = 0;
            // 
            // NameColumn
            // 
            this.NameColumn.HeaderText = "Name";
            this.NameColumn.Name = "NameColumn";
            // 
            // CommandColumn
            // 
            this.CommandColumn.HeaderText = "Command";
            this.CommandColumn.Name = "CommandColumn";
            // 
            // TypeColumn
            // 
            this.TypeColumn.HeaderText = "Type";
            this.TypeColumn.Items.AddRange( Enum.GetNames( typeof( CustomPropertyTypes ) ) );
            this.TypeColumn.Name = "TypeColumn";
            this.TypeColumn.Width = 140;
            // 
            // DisplayColumn
            // 
            this.DisplayColumn.HeaderText = "Display";
            this.DisplayColumn.Items.AddRange( Enum.GetNames( typeof( CustomPropertyDisplayString ) ) );
            this.DisplayColumn.Name = "DisplayColumn";
            this.DisplayColumn.Width = 80;
            // 
            // ValueColumn
            // 
            this.ValueColumn.HeaderText = "Value";
            this.ValueColumn.Name = "ValueColumn";
            this.ValueColumn.Width = 180;
            // 
            // Cancelbutton
            // 
            this.Cancelbutton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancelbutton.Location = new System.Drawing.Point( 547, 284 );
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size( 75, 23 );
            this.Cancelbutton.TabIndex = 2;
            this.Cancelbutton.Text = "Cancel";
            this.Cancelbutton.UseVisualStyleBackColor = true;
            // 
            // Okbutton
            // 
            this.Okbutton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Okbutton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Okbutton.Location = new System.Drawing.Point( 466, 284 );
            this.Okbutton.Name = "Okbutton";
            this.Okbutton.Size = new System.Drawing.Size( 75, 23 );
            this.Okbutton.TabIndex = 1;
            this.Okbutton.Text = "Ok";
            this.Okbutton.UseVisualStyleBackColor = true;
            this.Okbutton.Click += new System.EventHandler( this.Okbutton_Click );
            // 
            // CustomPropertiesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancelbutton;
            this.ClientSize = new System.Drawing.Size( 634, 319 );
            this.ControlBox = false;
            this.Controls.Add( this.PropertiesdataGridView );
            this.Controls.Add( this.Cancelbutton );
            this.Controls.Add( this.Okbutton );
            this.MinimizeBox = false;
            this.Name = "CustomPropertiesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Custom properties";
            this.ResumeLayout( false );

        }
        #endregion

        /// <summary>
        /// Takes the rows of the grid as the custom properties; an empty type or display is the
        /// first of its kind
        /// </summary>
        private void Okbutton_Click( object sender, EventArgs e )
        {
            object TypeValue, DisplayValue;

            // Commits a cell that is still being edited, otherwise its typed value would not yet
            // be in Row.Cells and would be lost.
            PropertiesdataGridView.EndEdit();
            UsedCustomProperties = new CustomPropertyList();
            foreach ( DataGridViewRow Row in PropertiesdataGridView.Rows )
            {
                // The empty row the grid keeps at the bottom for new input is not a property.
                if ( Row.IsNewRow )
                    continue;

                // A combo cell the user never set holds null; replacing it with the enum default
                // gives Enum.Parse below a valid name, e.g. null becomes
                // default(CustomPropertyTypes), whose name is then parsed back to the same value.
                TypeValue = Row.Cells[TypeColumn.Index].Value;
                if ( TypeValue == null )
                    TypeValue = default( CustomPropertyTypes );
                DisplayValue = Row.Cells[DisplayColumn.Index].Value;
                if ( DisplayValue == null )
                    DisplayValue = default( CustomPropertyDisplayString );

                // Convert.ToString turns an empty text cell (null) into an empty string. Rows are
                // added in grid order, so the new list keeps the order shown to the user.
                UsedCustomProperties.Add( new CustomProperty(
                    Convert.ToString( Row.Cells[NameColumn.Index].Value ),
                    Convert.ToString( Row.Cells[CommandColumn.Index].Value ),
                    (CustomPropertyTypes)Enum.Parse( typeof( CustomPropertyTypes ), Convert.ToString( TypeValue ) ),
                    (CustomPropertyDisplayString)Enum.Parse( typeof( CustomPropertyDisplayString ), Convert.ToString( DisplayValue ) ),
                    Convert.ToString( Row.Cells[ValueColumn.Index].Value ) ) );
            }
        }
    }
}
