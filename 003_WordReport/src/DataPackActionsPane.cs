/*
 * Lists data packs in a read-only combo box and writes the chosen id back to the owning
 * ThisDocument as dataPackId. FillComboBox either builds one fixed row for the CRM template or
 * loads the list from the XML returned by document.ipReports.GetDataPacks into the DataSet. In
 * both cases it makes "id" the primary key and binds table 0 to the combo. The selection handler
 * keeps document.dataPackId in step, and GetTableName looks that id up again. Every public method
 * except SetGroupVisibility and EnableDataPacks reads document, so the pane must be built with the
 * constructor that takes the ThisDocument.
 */
using System;
using System.Windows.Forms;
using ch.Lorririx.Talsatia.Forms;
using System.IO;

using System.Data;

namespace WordReport
{
    [System.ComponentModel.ToolboxItem(false)]
    partial class DataPackActionsPane : UserControl
    {
        /// <summary>
        /// Set only when the creator is a ThisDocument; otherwise it stays null.
        /// </summary>
        private ThisDocument document;
        /// <summary>
        /// Table 0 is the list bound to the combo; each fill path resets it first.
        /// </summary>
        private DataSet dataPacks = new DataSet();

        public DataPackActionsPane()
        {
            this.InitializeComponent();

        }

        /// <summary>
        /// Chains to this() so the controls exist before the document is stored.
        /// </summary>
        public DataPackActionsPane(Object creator):
            this()
        {
            Cursor.Current = Cursors.WaitCursor;

            if (creator is ThisDocument)
            {
                document = (ThisDocument)creator;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// An applicationId above -1 becomes the document's current application. With -1, the list
        /// is loaded only if document.initByAppId is set; otherwise the combo is disabled.
        /// </summary>
        public void FillComboBox(int applicationId, int templateId)
        {
            int dataPackId;

            // For the CRM template the list is one fixed row with id 0, built locally without
            // a service call; applicationId is ignored.
            if (templateId == document.crmTemplateId)
            {
                dataPacks.Reset();
                dataPacks.Tables.Add("DataPacks");
               
                DataColumn[] PrimaryKeyColumns;
                DataColumn PrimaryKeyColumn;
                dataPacks.Tables[0].Columns.Add("id");
                dataPacks.Tables[0].Columns.Add("name");

                // Columns added by name alone are string-typed, so this id is stored as "0".
                String[] row = { "0", "Verteilerliste" };
                dataPacks.Tables[0].Rows.Add(row);

                // Make the id column the primary key column.
                PrimaryKeyColumns = new DataColumn[1];
                PrimaryKeyColumn = dataPacks.Tables[0].Columns["id"];
                PrimaryKeyColumn.Unique = true;
                PrimaryKeyColumns[0] = PrimaryKeyColumn;
                dataPacks.Tables[0].PrimaryKey = PrimaryKeyColumns;

                comboDataPacks.DataSource = dataPacks.Tables[0];
                comboDataPacks.DisplayMember = "name";
                comboDataPacks.ValueMember = "id";
                comboDataPacks.Enabled = true;
                // Returns before the service path, so this branch does not itself set
                // groupDataPacks.Visible or document.dataPackId.
                return;
            }

            // Cleared first, so a call that loads nothing leaves an empty list and GetTableName
            // then returns "".
            dataPacks.Reset();

            if (applicationId > -1)
            {
                document.applicationId = applicationId;
                // The service call below reads document.applicationId, so it must be stored and
                // the report info refreshed first.
                document.RefreshReportInfo();
            }
           
            if (applicationId > -1 || document.initByAppId)
            {
                {
                    // The XML's outer markup is read back through a StringReader so that ReadXml
                    // can infer the tables. Exceptions from this call are not caught here.
                    System.IO.StringReader dataPack = new StringReader(document.ipReports.GetDataPacks(document.company, document.user, document.password, document.sessionId, document.ticket, document.applicationId, -1).OuterXml);
                    dataPacks.ReadXml(dataPack);
                }
                // A response that yields no tables disables the combo.
                if (dataPacks.Tables.Count > 0)
                {
                    DataColumn[] PrimaryKeyColumns;
                    DataColumn PrimaryKeyColumn;

                    // Make the id column the primary key column.
                    PrimaryKeyColumns = new DataColumn[1];
                    // Assumes the service XML carries an "id" column.
                    PrimaryKeyColumn = dataPacks.Tables[0].Columns["id"];
                    PrimaryKeyColumn.Unique = true;
                    PrimaryKeyColumns[0] = PrimaryKeyColumn;
                    dataPacks.Tables[0].PrimaryKey = PrimaryKeyColumns;

                    comboDataPacks.DataSource = dataPacks.Tables[0];
                    comboDataPacks.DisplayMember = "name";
                    comboDataPacks.ValueMember = "id";
                    comboDataPacks.Enabled = true;
                    groupDataPacks.Visible = true;

                    try
                    {
                        // A null SelectedValue throws on ToString and gives -1; unparsable text
                        // gives 0, for example "abc" gives 0 and "12" gives 12.
                        int.TryParse(comboDataPacks.SelectedValue.ToString(), out dataPackId);
                    }
                    catch (NullReferenceException)
                    {
                        dataPackId = -1;
                    }
                    document.dataPackId = dataPackId;
                }
                else
                {
                    comboDataPacks.Enabled = false;
                }
            }
            else
            {
                comboDataPacks.Enabled = false;
            }
        }
        public void SetGroupVisibility(bool visibility)
        {
            groupDataPacks.Visible = visibility;
        }
        /// <summary>
        /// Finds the row whose key equals document.dataPackId and returns its "table" value as
        /// text.
        /// </summary>
        public String GetTableName()
        {
            string tableName = "";
            // Returns an empty string when there is no list, no row has the current id, or the
            // list has no table column (the CRM template's fixed row).
            if (dataPacks.Tables.Count == 0)
            {
                return tableName;
            }
            DataRow dataPack = dataPacks.Tables[0].Rows.Find(document.dataPackId);
            if (dataPack != null && dataPack.Table.Columns.Contains("table"))
            {
                tableName = Convert.ToString(dataPack["table"]);
            }

          return tableName;
        }
        /// <summary>
        /// Uses the same parsing rules as FillComboBox, so an empty selection stores -1.
        /// </summary>
        private void comboDataPacks_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            int dataPackId;
            
            try
            {
                int.TryParse(comboDataPacks.SelectedValue.ToString(), out dataPackId);
            }
            catch (NullReferenceException)
            {
                dataPackId = -1;
            }
            document.dataPackId = dataPackId;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Disabling the group box also disables the combo inside it, whatever the combo's own
        /// Enabled value is.
        /// </summary>
        public void  EnableDataPacks(bool enabled)
        {
            groupDataPacks.Enabled = enabled;
        }
    }
}
