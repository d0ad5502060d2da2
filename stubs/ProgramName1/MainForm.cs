// Stand-in for the main window of the time-registration program: the export plug-ins and the
// buttons that call them.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CompanyName1.ProgramName1.Objects.Plugin;

namespace CompanyName1.ProgramName1.Forms
{
    public class MainForm : Form
    {
        private List<ExportPluginBase> Plugins;
        private ListBox PluginslistBox = new ListBox();
        private Button Exportbutton = new Button();
        private Button Configurebutton = new Button();

        public MainForm( List<ExportPluginBase> Plugins )
        {
            this.Plugins = Plugins;
            Text = "Export plug-ins";
            ClientSize = new System.Drawing.Size( 320, 200 );
            PluginslistBox.SetBounds( 12, 12, 200, 176 );
            Exportbutton.SetBounds( 224, 12, 85, 23 );
            Exportbutton.Text = "Export...";
            Configurebutton.SetBounds( 224, 41, 85, 23 );
            Configurebutton.Text = "Configure...";
            Controls.AddRange( new Control[] { PluginslistBox, Exportbutton, Configurebutton } );

            foreach ( ExportPluginBase Plugin in Plugins )
                PluginslistBox.Items.Add( Plugin.DisplayTitle() );
            PluginslistBox.SelectedIndexChanged += PluginslistBox_SelectedIndexChanged;
            Exportbutton.Click += ( sender, e ) => SelectedPlugin().Export();
            Configurebutton.Click += ( sender, e ) => SelectedPlugin().ShowConfiguration();
            FormClosed += ( sender, e ) => Plugins.ForEach( P => P.Dispose() );
            if ( Plugins.Count > 0 )
                PluginslistBox.SelectedIndex = 0;
            PluginslistBox_SelectedIndexChanged( this, EventArgs.Empty );
        }

        private ExportPluginBase SelectedPlugin()
        {
            return Plugins[PluginslistBox.SelectedIndex];
        }

        private void PluginslistBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            Exportbutton.Enabled = PluginslistBox.SelectedIndex != -1;
            Configurebutton.Enabled = Exportbutton.Enabled && SelectedPlugin().IsConfigurationUsed();
        }
    }
}
