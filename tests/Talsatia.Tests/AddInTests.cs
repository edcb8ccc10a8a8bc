/*
 * Opens a Word report document carrying the add-in's customization and drives its actions panes
 * through reflection, against a running report service. The constructor signs in with Hello to get
 * a ticket and writes a one-line letter body with merge fields. It then attaches the customization
 * and seeds the host item's cached data with the service address, company, session, ticket and
 * ids. Finally it opens the document, whose startup reads that cache. Helpers read private fields,
 * derive a pane's field name from its type and call click handlers directly. Tests then check
 * combo items, list views and the document's fields.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Tools.Word;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using WordReport;
using Xunit;

namespace Talsatia.Tests
{
    /// <summary>
    /// The add-in as Word starts it, from a customized report document, against the report service that README's
    /// start command runs on the sample company.
    /// </summary>
    public class AddInTests : IDisposable
    {
        private const string ServiceUrl = "http://127.0.0.1:8080/IWS/ReportService.asmx";
        private readonly string path = Path.GetTempFileName();
        private readonly Form window = new Form();
        private readonly ThisDocument document;

        public AddInTests()
        {
            // The ticket comes from the live service, so the session cached in the document is one
            // the service accepts when the panes load their lists.
            string ticket = new WordReport.IPReports.ReportService { Url = ServiceUrl }.Hello("demo", "admin", "secret", "", "", "");
            // The names between guillemets are merge fields that GenerateCircularLetter fills per
            // contact; the last test compares against this exact text.
            File.WriteAllText(path, "Dear \u00abstrfirstname\u00bb \u00abstrlastname\u00bb,");
            // The customization is attached before the file is opened as a ServerDocument, because
            // the cached data lives in the customization's host items.
            ServerDocument.AddCustomization(path, "wordreport.dll", "wordreport.application", "1.0.0.0", true);
            ServerDocument report = new ServerDocument(path, false);
            // The host item name matches the add-in's document class, so its cached fields are
            // filled from these entries when the document opens.
            CachedDataItemCollection cache = report.CachedData.HostItems.Add("WordReport.ThisDocument").CachedData;
            cache.Add("cachedWebServiceURL", "System.String").SerializeDataInstance(ServiceUrl);
            cache.Add("cachedCompany", "System.String").SerializeDataInstance("demo");
            cache.Add("cachedSessionId", "System.String").SerializeDataInstance("DEADBEEF");
            cache.Add("cachedTicket", "System.String").SerializeDataInstance(ticket);
            // Each entry's type name must match the field it fills; 200 and 210 are the
            // applications the tests later expect, and 1 is the report id shown in the data pane.
            cache.Add("cachedApplicationId", "System.Int32").SerializeDataInstance(200);
            cache.Add("cachedReportId", "System.Int32").SerializeDataInstance(1);
            cache.Add("cachedCRMAppId", "System.Int32").SerializeDataInstance(210);
            // Save writes the cache into the file that DocumentBase.Open reads below.
            report.Save();

            document = DocumentBase.Open<ThisDocument>(path);
            // The actions pane is hosted in a shown form so its controls are created as in a
            // running document; selecting a record in one test depends on live controls.
            window.Controls.Add(document.ActionsPane);
            window.Show();
        }

        public void Dispose()
        {
            window.Close();
            File.Delete(path);
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails here with a
        /// NullReferenceException, and a wrong T fails the cast.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// The field name is the type name with a lowered first letter and "ActionsPane" cut to
        /// "Pane", e.g. TemplateActionsPane gives templatePane and DataPackActionsPane gives
        /// dataPackPane.
        /// </summary>
        private T Pane<T>()
        {
            return Field<T>(document, char.ToLower(typeof(T).Name[0]) + typeof(T).Name.Substring(1).Replace("ActionsPane", "Pane"));
        }

        /// <summary>
        /// Calls the private handler named button + "_Click" with a null sender, so it only works
        /// for handlers that ignore their sender.
        /// </summary>
        private static void Click(object pane, string button)
        {
            pane.GetType().GetMethod(button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pane, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// GetItemText yields each item's display text, so bound items compare by what the combo
        /// shows.
        /// </summary>
        private static string[] Texts(ComboBox combo)
        {
            string[] texts = new string[combo.Items.Count];
            for (int i = 0; i < texts.Length; i++) texts[i] = combo.GetItemText(combo.Items[i]);
            return texts;
        }

        private void ChooseTemplate(string name)
        {
            ComboBox templates = Field<ComboBox>(Pane<TemplateActionsPane>(), "comboTemplates");
            // An unknown name gives index -1, which clears the selection instead of failing.
            templates.SelectedIndex = Array.IndexOf(Texts(templates), name);
        }

        [Fact]
        public void StartTakesTheCachedSessionAndFillsTemplatesAndDataPacks()
        {
            // Company and report id come straight from the cache seeded in the constructor.
            Assert.Equal("demo", Field<TextBox>(Pane<DataActionsPane>(), "tbCompany").Text);
            Assert.Equal("1", Field<TextBox>(Pane<DataActionsPane>(), "tbReportId").Text);
            Assert.Equal(new[] { "Projects", "Document Center", "CRM" }, Texts(Field<ComboBox>(Pane<TemplateActionsPane>(), "comboTemplates")));
            Assert.Equal(new[] { "Projects", "Project meetings" }, Texts(Field<ComboBox>(Pane<DataPackActionsPane>(), "comboDataPacks")));
            Assert.Equal(200, document.applicationId);
            // Data pack 400 is the first of application 200, and its table is krproject.
            Assert.Equal(400, document.dataPackId);
            Assert.Equal("krproject", document.GetTableName());
        }

        [Fact]
        public void ATemplateChangeRefillsTheDataPacks()
        {
            ComboBox dataPacks = Field<ComboBox>(Pane<DataPackActionsPane>(), "comboDataPacks");

            // The Document Center template moves to application 108, which has no data packs, so
            // the combo is disabled and no table name is set.
            ChooseTemplate("Document Center");
            Assert.Equal(40, document.templateId);
            Assert.Equal(108, document.applicationId);
            Assert.False(dataPacks.Enabled);
            Assert.Equal("", document.GetTableName());

            // Going back to Projects refills the data packs of application 200.
            ChooseTemplate("Projects");
            Assert.Equal(200, document.applicationId);
            Assert.Equal(new[] { "Projects", "Project meetings" }, Texts(dataPacks));
        }

        [Fact]
        public void LoadDataFillsTheControlsAndRecordsAndARecordShowsItsValues()
        {
            DataActionsPane pane = Pane<DataActionsPane>();
            ListView data = Field<ListView>(pane, "listData");
            ListView records = Field<ListView>(pane, "listRecords");

            // Loading data reads main form 300 of application 200; its columns and records fill
            // the two lists.
            Click(pane, "btnLoadData");

            Assert.Equal(300, document.formId);
            Assert.Equal(new[] { "Project", "Project_manager", "Start", "Meeting" }, new[] { data.Items[0].Text, data.Items[1].Text, data.Items[2].Text, data.Items[3].Text });
            Assert.Equal(2, records.Items.Count);
            Assert.Equal("Apollo", records.Items[0].Text);

            // Selecting the second record puts its values into the second column of the data list.
            records.Items[1].Selected = true;

            Assert.Equal(new[] { "Zephyr", "Linus Beispiel", "15.11.2026", "14:05" },
                new[] { data.Items[0].SubItems[1].Text, data.Items[1].SubItems[1].Text, data.Items[2].SubItems[1].Text, data.Items[3].SubItems[1].Text });
        }

        /// <summary>
        /// Picks the CRM template, optionally ticks a filter check box named by its field, loads
        /// the CRM data and returns the contact list; a null filter leaves every check box as it
        /// was.
        /// </summary>
        private ListView LoadContacts(string filter)
        {
            ChooseTemplate("CRM");
            DataActionsPane pane = Pane<DataActionsPane>();
            if (filter != null) Field<CheckBox>(pane, filter).Checked = true;
            Click(pane, "btnCRMData");
            return Field<ListView>(pane, "listCRMRecords");
        }

        [Fact]
        public void TheCRMTemplateShowsTheMailingListsOfTheCRMApplication()
        {
            // Main contact only gives contacts 2 and 5, as the service's own filter test shows.
            ListView contacts = LoadContacts("cbMainContactOnly");

            DataActionsPane pane = Pane<DataActionsPane>();
            // The CRM template swaps the records group for the CRM group.
            Assert.True(Field<GroupBox>(pane, "groupCRM").Visible);
            Assert.False(Field<GroupBox>(pane, "groupRecords").Visible);
            Assert.Equal(210, document.applicationId);
            Assert.Equal(new[] { "Verteilerliste" }, Texts(Field<ComboBox>(Pane<DataPackActionsPane>(), "comboDataPacks")));
            Assert.Equal("", document.GetTableName());
            Assert.Equal(new[] { "krcontact" }, Texts(Field<ComboBox>(pane, "comboMailingListType")));
            Assert.Equal(new[] { "2", "5" }, new[] { contacts.Items[0].Text, contacts.Items[1].Text });
        }

        [Fact]
        public void ACRMApplicationWithoutMailingListTypesLoadsNoContacts()
        {
            // Set after startup, so only the CRM load below uses application 201, which offers no
            // mailing list types.
            document.cachedCRMAppId = 201;

            Assert.Empty(LoadContacts(null).Items);
        }

        [Fact]
        public void GenerateCircularLetterWritesOneLetterAContact()
        {
            DataActionsPane pane = Pane<DataActionsPane>();
            // With no contacts loaded the letter is left as written, merge fields included.
            pane.GenerateCircularLetter();
            Assert.Equal("Dear \u00abstrfirstname\u00bb \u00abstrlastname\u00bb,", document.Content.Text);

            LoadContacts("cbMainContactOnly");
            pane.GenerateCircularLetter();

            // Each contact gets its own copy of the letter with the fields filled; every copy
            // starts with a form feed, which is how Word's text shows the break before it.
            Assert.Equal("\fDear Ada Muster,\fDear Linus Beispiel,", document.Content.Text);
        }
    }
}
