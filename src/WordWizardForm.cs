/*
 * Runs a step-by-step wizard over a clone of a word export project, starting with the template
 * page. The pages are kept in order in ShownPages, and the last one is the page on screen.
 * ShowPage gives each new page the shared property sets, the clone and the client and project
 * lists, then adds it to ShownPages. SetCurrentPage shows the last page and asks it which page
 * comes next. Next checks the current page, then either shows that next page or closes the form
 * with OK. Back disposes the current page and removes it from ShownPages. Every page works on the
 * clone, and the caller reads the result through GetWordExportProject.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CompanyName1.ProgramName1.Objects.DataStructures;

namespace WordExportPlugin
{
    /// <summary>
    /// Wizard that runs the pages for one word export project, from the template page on
    /// </summary>
    public class WordWizardForm : Form
    {
        //Local Datamembers-----------------------------------------------------------
        private WordExportProject UsedWordExportProject;
        private WordCustomProperties UsedWordCustomProperties;
        private WordStandardProperties UsedWordStandardProperties;
        private ClientList CList;
        private ProjectList PList;
        private List<WordWizardBasePageControl> ShownPages; //The pages up to the current one, for Back
        private WordWizardBasePageControl NextPage; //The page after the current one, NULL on the last page
        private Panel Pagepanel;
        private Button Backbutton;
        private Button Nextbutton;
        private Button Cancelbutton;
        private System.ComponentModel.Container components = null;

        //Constructors----------------------------------------------------------------
        /// <summary>
        /// Standard constructor. The wizard works on a clone of the word export project.
        /// </summary>
        public WordWizardForm( WordExportProject WordExportProject, WordCustomProperties WordCustomProperties,
                               WordStandardProperties WordStandardProperties, ClientList ClList, ProjectList ProjList )
        {
            // If InitializeComponent or the first page throws, the half-built form is disposed
            // before the exception goes on, so its controls are not left behind.
            try
            {
                InitializeComponent();
                // Every page gets this same clone rather than the caller's object, so the choices
                // are written to the clone.
                UsedWordExportProject = WordExportProject.Clone() as WordExportProject;
                UsedWordCustomProperties = WordCustomProperties;
                UsedWordStandardProperties = WordStandardProperties;
                CList = ClList;
                PList = ProjList;
                // The list must exist before the first ShowPage, which adds to it.
                ShownPages = new List<WordWizardBasePageControl>();
                ShowPage( new WordTemplatePageControl() );
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }
        }

        //Public methods-----------------------------------------------------------
        /// <summary>
        /// Get the word export project with the choices made in the wizard
        /// </summary>
        public WordExportProject GetWordExportProject()
        {
            // This returns the clone the pages filled in. It holds the finished choices only after
            // the wizard has closed with OK.
            return UsedWordExportProject;
        }

        //Private methods----------------------------------------------------------
        /// <summary>
        /// Hands the page its inputs and shows it as the current page
        /// </summary>
        private void ShowPage( WordWizardBasePageControl Page )
        {
            // The page gets its inputs before it is added and made current, so they are in place
            // when SetCurrentPage calls its NextControl.
            Page.SetWordCustomProperties( UsedWordCustomProperties );
            Page.SetWordStandardProperties( UsedWordStandardProperties );
            Page.SetWordExportProject( UsedWordExportProject );
            Page.SetClientList( CList );
            Page.SetProjectList( PList );
            Page.Dock = DockStyle.Fill;
            ShownPages.Add( Page );
            SetCurrentPage();
        }

        /// <summary>
        /// Shows the last of the shown pages and sets the buttons for it
        /// </summary>
        private void SetCurrentPage()
        {
            // The list is never empty here, because the constructor adds the first page and Back
            // is disabled while only one page is shown.
            WordWizardBasePageControl Page = ShownPages[ShownPages.Count - 1];

            // Clear takes the old page off the panel without disposing it. It stays in ShownPages,
            // so Back can show it again with what was entered.
            Pagepanel.Controls.Clear();
            Pagepanel.Controls.Add( Page );
            // The next page is asked for again each time a page becomes current, and that includes
            // after Back.
            NextPage = Page.NextControl();
            // With one page shown (Count 1), Back is disabled, and with two or more it is enabled.
            Backbutton.Enabled = ShownPages.Count > 1;
            // A page with no successor is the last one, so the same button then ends the wizard.
            if ( NextPage == null )
                Nextbutton.Text = "Finish";
            else
                Nextbutton.Text = "Next >";
        }

        private void Nextbutton_Click( object sender, EventArgs e )
        {
            // While the current page reports invalid values, the wizard stays on that page.
            if ( ShownPages[ShownPages.Count - 1].AreValuesValid() == false )
                return;

            if ( NextPage == null )
            {
                // Setting DialogResult closes the modal form, and the caller can then take the
                // result.
                DialogResult = DialogResult.OK;
            }
            else
            {
                // NextPage becomes the last entry of ShownPages, and the new page's successor is
                // then worked out in SetCurrentPage.
                ShowPage( NextPage );
            }
        }

        private void Backbutton_Click( object sender, EventArgs e )
        {
            // The page being left is disposed and removed, so the one before it becomes the last
            // entry and is shown again.
            ShownPages[ShownPages.Count - 1].Dispose();
            ShownPages.RemoveAt( ShownPages.Count - 1 );
            SetCurrentPage();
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
            // On an explicit dispose, the components go first, and the finally block makes sure
            // the base form is still disposed if that throws.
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
            this.Pagepanel = new System.Windows.Forms.Panel();
            this.Backbutton = new System.Windows.Forms.Button();
            this.Nextbutton = new System.Windows.Forms.Button();
            this.Cancelbutton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Pagepanel
            // 
            this.Pagepanel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Pagepanel.Location = new System.Drawing.Point( 12, 12 );
            this.Pagepanel.Name = "Pagepanel";
            this.Pagepanel.Size = new System.Drawing.Size( 525, 433 );
            this.Pagepanel.TabIndex = 0;
            // 
            // Backbutton
            // 
            this.Backbutton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Backbutton.Location = new System.Drawing.Point( 300, 457 );
            this.Backbutton.Name = "Backbutton";
            this.Backbutton.Size = new System.Drawing.Size( 75, 23 );
            this.Backbutton.TabIndex = 1;
            this.Backbutton.Text = "< Back";
            this.Backbutton.UseVisualStyleBackColor = true;
            this.Backbutton.Click += new System.EventHandler( this.Backbutton_Click );
            // 
            // Nextbutton
            // 
            this.Nextbutton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Nextbutton.Location = new System.Drawing.Point( 381, 457 );
            this.Nextbutton.Name = "Nextbutton";
            this.Nextbutton.Size = new System.Drawing.Size( 75, 23 );
            this.Nextbutton.TabIndex = 2;
            this.Nextbutton.Text = "Next >";
            this.Nextbutton.UseVisualStyleBackColor = true;
            this.Nextbutton.Click += new System.EventHandler( this.Nextbutton_Click );
            // 
            // Cancelbutton
            // 
            this.Cancelbutton.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancelbutton.Location = new System.Drawing.Point( 462, 457 );
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new System.Drawing.Size( 75, 23 );
            this.Cancelbutton.TabIndex = 3;
            this.Cancelbutton.Text = "Cancel";
            this.Cancelbutton.UseVisualStyleBackColor = true;
            // 
            // WordWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancelbutton;
            this.ClientSize = new System.Drawing.Size( 549, 492 );
            this.ControlBox = false;
            this.Controls.Add( this.Pagepanel );
            this.Controls.Add( this.Backbutton );
            this.Controls.Add( this.Nextbutton );
            this.Controls.Add( this.Cancelbutton );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WordWizardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Word export project";
            this.ResumeLayout( false );

        }
        #endregion
    }
}
