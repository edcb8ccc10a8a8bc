/*
 * Lists report templates in a read-only combo box. FillComboBox reads the XML from
 * document.ipReports.GetTemplates into the DataSet and binds table 0. It then asks the document to
 * fill applications for its current templateId. Choosing another template calls FillApplications
 * with the new id, so the pane must be built with its ThisDocument.
 */
using System;
using System.Windows.Forms;
using ch.Lorririx.Talsatia.Forms;
using System.IO;

using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace WordReport
{
    [System.ComponentModel.ToolboxItem(false)]
    partial class TemplateActionsPane : UserControl
    {
        private ThisDocument document;
        /// <summary>
        /// Never reset here, so each FillComboBox call reads more XML into the same DataSet.
        /// </summary>
        private DataSet templates = new DataSet();

        public TemplateActionsPane()
        {
            InitializeComponent();
        }

        public TemplateActionsPane(Object creator):
            this()
        {
            Cursor.Current =  Cursors.WaitCursor;

            if (creator is ThisDocument)
            {
                document = (ThisDocument)creator;
            }

            Cursor.Current = Cursors.Default;
        }

        public void FillComboBox()
        {
            try
            {
                System.IO.StringReader template = new StringReader(document.ipReports.GetTemplates(document.company, document.user, document.password, document.sessionId, document.ticket).OuterXml);
                
                templates.ReadXml(template);
            }
            catch (System.Net.WebException we)
            {
                MessageBox.Show(we.Message + "\nWeb Service down ?", "Get Talsatia Templates");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Get Talsatia Templates");
            }
            if (templates.Tables.Count > 0)
            {
                // Display and value members are set before DataSource, so binding picks them up at
                // once.
                comboTemplates.DisplayMember = "name";
                comboTemplates.ValueMember = "id";
                comboTemplates.DataSource = templates.Tables[0];

                // Passes the document's own templateId, not the combo's selection.
                document.FillApplications(document.templateId);
                comboTemplates.Enabled = true;
            }
            else
            {
                comboTemplates.Enabled = false;
            }
        }
        public void SetGroupVisibility(bool visibility)
        {
            groupTemplates.Visible = visibility;
        }

        private void comboTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            int templateId;

            try
            {
                // A null SelectedValue gives -1, and unparsable text gives 0.
                int.TryParse(comboTemplates.SelectedValue.ToString(), out templateId);
            }
            catch (NullReferenceException)
            {
                templateId = -1;
            }
            
            // Skips the reload when the parsed id equals the document's current template, for
            // example when binding reselects the same row.
            if (templateId != document.templateId)
            {
                document.FillApplications(templateId);
            }
            
            Cursor.Current = Cursors.Default;
        }
    }
}
