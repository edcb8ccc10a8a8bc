/*
 * Shows a logo picture; clicking it opens the AboutBox as a modal dialog and disposes it once
 * closed.
 */
using System;
using System.Windows.Forms;

namespace WordReport
{
    [System.ComponentModel.ToolboxItem(false)]
    partial class LogoActionsPane : UserControl
    {
        public LogoActionsPane()
        {
            InitializeComponent();
        }

        private void pboxLogo_Click(object sender, EventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog();
            aboutBox.Dispose();
        }
    }
}
