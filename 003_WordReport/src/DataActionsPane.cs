/*
 * A task pane that talks to a report service through the ThisDocument that created it. Load Data
 * runs FillControls, which reads the data pack's control definitions into controls, lists each
 * titled control in listData and stores a FormId on the document, then calls FillRecords; that
 * method needs both so it can build one listRecords column per titled control. Choosing a record
 * copies its cells into listData, and choosing a listData row starts a drag of its value. The CRM
 * group fetches a mailing list filtered by the check boxes and merges it into the document text as
 * a circular letter.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Tools.Word;

using System.IO;
using System.Text;

using ch.Lorririx.Talsatia.Common;

namespace WordReport
{
   internal partial class DataActionsPane : UserControl
   {
      /// <summary>
      /// Set only when the creator given to the second constructor is a ThisDocument; every other
      /// method reads connection values and ids from it, so with the parameterless constructor
      /// alone it stays null.
      /// </summary>
      private ThisDocument document;
      /// <summary>
      /// Refreshed from document.GetTableName each time FillControls gets past its data pack check.
      /// </summary>
      private string table;

      /// <summary>
      /// Holds the current data pack's control definitions; FillRecords reads titles and names from
      /// its first table, so FillControls has to fill it first.
      /// </summary>
      private DataSet controls = new DataSet();
      /// <summary>
      /// Replaced on every FillRecords call by the rows the service returns for document.formId and
      /// document.recordId.
      /// </summary>
      private DataSet records = new DataSet();

      #region Initialization
      public DataActionsPane()
      {
        InitializeComponent();
      }

      /// <summary>
      /// A creator of any other type leaves document unset; the wait cursor only spans this check.
      /// </summary>
      public DataActionsPane(Object creator) : this()
      {
         // http://msdn2.microsoft.com/en-us/library/system.windows.forms.cursors.aspx
         Cursor.Current = Cursors.WaitCursor;

         if (creator is ThisDocument)
         {
            document = (ThisDocument) creator;
         }

         Cursor.Current = Cursors.Default;
      }
      #endregion

      public void RefreshReportInfo()
      {
        tbApplicationId.Text = Convert.ToString(document.applicationId);
        tbCompany.Text = document.company;
        tbReportId.Text = Convert.ToString(document.reportId);
      }

        public void FillMailingListTypes()
        {
            // The first returned table feeds the combo, showing its name column and using id as
            // the value; with no table the combo is disabled instead.
            DataSet mailingListTypes = document.ipReports.GetMailingListTypes(
                                            document.company,
                                            document.user,
                                            document.password,
                                            document.sessionId,
                                            document.ticket,
                                            document.applicationId);

            if (mailingListTypes.Tables.Count > 0)
            {
                comboMailingListType.DataSource = mailingListTypes.Tables[0];
                comboMailingListType.DisplayMember = "name";
                comboMailingListType.ValueMember = "id";

                comboMailingListType.Enabled = true;
            }
            else
            {
                comboMailingListType.Enabled = false;
            }
        }

      private void FillRecords()
      {
         try
         {
            if (records != null)
            {
               // Reset clears the previous result's tables before the variable is pointed at the
               // new data set.
               records.Reset();
            }

            records = document.ipReports
                                 .GetDataByFormId(document.company,
                                                      document.user,
                                                      document.password,
                                                      document.sessionId,
                                                      document.ticket,
                                                      document.formId,
                                                      document.recordId);

            // Headers and rows are rebuilt only when both records and control definitions have at
            // least one table; otherwise listRecords keeps its earlier content.
            if (records                  != null &&
                records.Tables.Count     >  0    &&
                controls.Tables.Count    >  0)
            {
               // first clear down the current list
               listRecords.Clear();

               string strColumnHeader;
               string strColumnName;

               // The Clear above removes columns as well as items, so the headers are added again
               // on every call.
               for (int i = 0; i < controls.Tables[0].Rows.Count; i++)
               {
                  DataRow setup = controls.Tables[0].Rows[i];

                  // Spaces in a title become underscores, so "First Name" gives "First_Name";
                  // controls with an empty title get no column, and the row loop below skips the
                  // same controls to keep cells under their headers.
                  strColumnHeader = Convert.ToString(setup["Title"]).Replace(" ", "_");
                  Convert.ToBoolean(setup["System"]);

                  if (strColumnHeader != "")
                     listRecords.Columns.Add(strColumnHeader);
               }

               ListViewItem lvItem;
               foreach (DataRow record in records.Tables[0].Rows)
               {
                  lvItem = null;

                  for (int i = 0; i < controls.Tables[0].Rows.Count; i++)
                  {
                     DataRow setup = controls.Tables[0].Rows[i];

                     strColumnHeader = Convert.ToString(setup["Title"]).Replace(" ", "_");
                     Convert.ToBoolean(setup["System"]);
                     // The cell is read from the record column named by the control's Name, while
                     // the header shows its Title.
                     strColumnName = Convert.ToString(setup["Name"]);

                     if (strColumnHeader != "")
                     {
                        try
                        {
                           if (lvItem == null)
                           {
                              // The first titled control supplies the item text and each later one
                              // a subitem; with controls titled A, empty and B, a record gives
                              // text from A's column and one subitem from B's.
                              lvItem = listRecords.Items.Add(Convert.ToString(record[strColumnName]));
                           }
                           else
                           {
                              lvItem.SubItems.Add(Convert.ToString(record[strColumnName]));
                           }
                        }
                        catch (ArgumentException ae)
                        {
                           // A controls Name that is not a column of the record lands here and its
                           // message takes the cell's place, keeping later columns in position; for
                           // the very first titled column it becomes the item text.
                           if (lvItem == null)
                           {
                              lvItem = listRecords.Items.Add(ae.Message);
                           }
                           else
                           {
                              lvItem.SubItems.Add(ae.Message);
                           }
                        }
                     }
                  }
               }
            }
         }
         catch (NullReferenceException)
         {
         }
      }

      public void FillControls()
      {
         // Loading runs when a data pack id of zero or more is set, or when selectedDataPackId is
         // false; in any other case the pane is left as it is.
         if (document.dataPackId   > -1 ||
             !document.selectedDataPackId)
         {
            table = document.GetTableName();

            try
            {
               controls.Reset();

               // The XML returned by the service is read into controls through a StringReader, so
               // the data set's tables follow that XML.
               StringReader sr = new StringReader(document.ipReports
                                 .GetControlsByDataPack(document.company,
                                                        document.user,
                                                        document.password,
                                                        document.sessionId,
                                                        document.ticket,
                                                        document.dataPackId)
                                 .OuterXml);
               controls.ReadXml(sr);

               if (controls.Tables.Count > 0)
               {
                    // first clear down the current list
                    listData.Items.Clear();

                    string strTitle;
                    ListViewItem lvItem;
                    for (int i = 0; i < controls.Tables[0].Rows.Count; i++)
                    {
                        DataRow control = controls.Tables[0].Rows[i];

                        strTitle = Convert.ToString(control["Title"]).Replace(" ", "_");
                        Convert.ToBoolean(control["System"]);

                        // formId is overwritten for every row, so after the loop it holds the last
                        // row's FormId, and FillRecords queries with it.
                        document.formId = Convert.ToInt32(control["FormId"]);

                        // Only add those values which have values for title
                        if (strTitle != "")
                        {
                            // Each titled control gets an empty second cell, which
                            // listRecords_SelectedIndexChanged later fills from the selected
                            // record.
                            lvItem = listData.Items.Add(strTitle);
                            lvItem.SubItems.Add("");
                        }
                    }

               }
            }
            catch (NullReferenceException)
            {
            }

            // Called after the controls are read because it builds its columns from controls and
            // queries with the formId set above.
            FillRecords();
         }
      }
      #region Event Procedures
      private void btnLoadData_Click(object sender, EventArgs e)
      {
         Cursor.Current = Cursors.WaitCursor;

         FillControls();

         Cursor.Current = Cursors.Default;
      }

      // this is to copy the value of the clicked item to the sub element of
      // the other table
      private void listRecords_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Cell i of the selected record, including cell 0 which is the item text, goes into the
         // second cell of listData row i; rows line up because both lists skip the same untitled
         // controls in the same order.
         if (((ListView) sender).SelectedItems.Count > 0)
         {
            ListViewItem selectedSourceItem = ((ListView)sender).SelectedItems[0];
            
            for (int i = 0; i < selectedSourceItem.SubItems.Count; i++)
            {
                ListViewItem.ListViewSubItem subItem = selectedSourceItem.SubItems[i];
                listData.Items[i].SubItems[1] = subItem;
            }
         }
      }

      private void listData_SelectedIndexChanged(
           object sender,
           EventArgs e)
      {
          // The drag carries the text of the selected row's second cell and allows copy or move;
          // an exception raised while starting it is caught, so selection goes on.
          if (((ListView)sender).SelectedItems.Count > 0)
          {
              ListViewItem item = ((ListView)sender).SelectedItems[0];

              ListViewItem.ListViewSubItem selectedSubItem = item.SubItems[1];

              try
              {
                  string textToBeDragged = selectedSubItem.Text;

                  ((ListView)sender).DoDragDrop(textToBeDragged, DragDropEffects.Copy | DragDropEffects.Move);
              }
              catch (Exception)
              {
              }
          }
      }


      private void btnCRMData_Click(object sender, EventArgs e)
      {
         Cursor.Current = Cursors.WaitCursor;

         this.GetCRMData();

         Cursor.Current = Cursors.Default;
      }

      /// <summary>
      /// Sends the selected list name and the summed filter flags to the service, then rebuilds
      /// listCRMRecords from the first returned table.
      /// </summary>
      private void GetMailingList()
      {
            // preselect from mailing list table
            DataRowView dataRowViewMailingListTableName = (DataRowView)comboMailingListType.SelectedItem;
            // Nothing is selected when FillMailingListTypes found no types; no table then lists
            // no contacts.
            string tableName = (dataRowViewMailingListTableName == null) ? "" : Convert.ToString(dataRowViewMailingListTableName.Row["name"]);


            // preselect from mailing list table options
            int options = 0;
            if (cbCompanyDataOnly.Checked)
            {
                // The chosen filters are added together as flag values. With all three checked,
                // the sum is CompanyDataOnly + MailBlock + MainContactOnly.
                options += CRMOptions.CompanyDataOnly;
            }
            if (cbMailBlock.Checked)
            {
                options += CRMOptions.MailBlock;
            }
            if (cbMainContactOnly.Checked)
            {
                options += CRMOptions.MainContactOnly;
            }

            // Clear drops columns as well as items, so columns from an earlier load do not pile
            // up.
            this.listCRMRecords.Clear();

            DataSet crmData = document.ipReports.GetMailingList(document.company,
                                                                document.user,
                                                                document.password,
                                                                document.sessionId,
                                                                document.ticket,
                                                                document.applicationId,
                                                                tableName,
                                                                options);


            // create columns
            if (crmData.Tables.Count > 0)
            {
                // Headers take the data column names, which GenerateCircularLetter looks for
                // between guillemets.
                foreach (DataColumn dataColumn in crmData.Tables[0].Columns)
                {
                    listCRMRecords.Columns.Add(dataColumn.ColumnName);
                }
                // then fill with values
                ListViewItem lvItem;

                foreach (DataRow record in crmData.Tables[0].Rows)
                {
                    // The first column's value is the item text and the rest are subitems, so
                    // subitem i always belongs to column i.
                    lvItem = listCRMRecords.Items.Add(Convert.ToString(record[0]));

                    for (int i = 1; i < crmData.Tables[0].Columns.Count; i++)
                    {
                        lvItem.SubItems.Add(Convert.ToString(record[i]));
                    }

                }
            }

      }

      private void GetCRMData()
      {
         int dataPackId = document.dataPackId;

         // Only data pack id 0 loads a mailing list; any other id leaves the CRM list as it was.
         switch (dataPackId)
         {
            case 0:
               this.GetMailingList();
               break;
         }
      }

      private void btnGenerate_Click (object sender, EventArgs e)
      {
         Cursor.Current = Cursors.WaitCursor;

         GenerateCircularLetter();
         
         Cursor.Current = Cursors.Default;

      }
      /// <summary>
      /// The document's text is the letter: each contact listed in the CRM group gets a copy in which
      /// every «Column» is replaced by the contact's value, and the document's text becomes those
      /// letters, each after a page break. With no contacts listed the document stays as it is.
      /// </summary>
      public void GenerateCircularLetter()
      {
         if (listCRMRecords.Items.Count == 0)
         {
            return;
         }

         // With the text "Dear «Name»", a column Name and contacts Ann and Bo, the result is
         // "\fDear Ann\fDear Bo".
         string letter = document.Content.Text;
         StringBuilder letters = new StringBuilder();

         foreach (ListViewItem contact in listCRMRecords.Items)
         {
            string text = letter;
            for (int i = 0; i < listCRMRecords.Columns.Count; i++)
            {
               // Column i is filled from subitem i; a placeholder whose text matches no column
               // name is left in the letter unchanged.
               text = text.Replace("\u00ab" + listCRMRecords.Columns[i].Text + "\u00bb", contact.SubItems[i].Text);
            }
            // The form feed is appended before each letter, so the new text starts with one too.
            letters.Append('\f').Append(text);
         }

         document.Content.Text = letters.ToString();
      }
      #endregion

        /// <summary>
        /// groupRecords and groupCRM share location and size, so these two setters decide which
        /// group the pane shows; groupCRM starts hidden.
        /// </summary>
        public void SetRecordsVisibility(bool visibility)
        {
            groupRecords.Visible = visibility;
        }

        public void SetCRMVisibility(bool visibility)
        {
            groupCRM.Visible = visibility;
        }

    }
}
