/*
 * Calls the report service class in process against a fresh Company per test, checking its
 * sign-in, listing and document calls on the sample data. The first five arguments of each call
 * are company, user, password, session id and ticket, and either credentials or a ticket sign in.
 * A refused sign-in shows as an empty string, null or false, depending on the call. XML answers
 * are read by element name through Texts. Report bytes are opened as Word documents so their
 * cached data can be read. Dispose removes the company folder, so no test sees another's writes.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using ch.Lorririx.Talsatia.WebService;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Xunit;

namespace Talsatia.Tests
{
    public class ReportServiceTests : IDisposable
    {
        /// <summary>
        /// Field initializers run in order, so the company's database variable is set before the
        /// service is constructed.
        /// </summary>
        private readonly Company company = new Company();
        private readonly ReportService service = new ReportService();

        public void Dispose()
        {
            company.Dispose();
        }

        /// <summary>
        /// Collects the inner text of every element with that tag, at any depth, in document order.
        /// </summary>
        private static string[] Texts(XmlDocument xml, string element)
        {
            XmlNodeList nodes = xml.GetElementsByTagName(element);
            string[] texts = new string[nodes.Count];
            for (int i = 0; i < nodes.Count; i++) texts[i] = nodes[i].InnerText;
            return texts;
        }

        [Fact]
        public void HelloWelcomesWithoutCredentialsAndGivesTheTicketWithTheKeyWithThem()
        {
            // Without credentials Hello only gives its welcome line, not a ticket.
            Assert.StartsWith("Welcome to Talsatia ReportService [1.6, Build:", service.Hello("", "", "", "", "", "KEY"));

            string ticket = service.Hello("demo", "admin", "secret", "", "", "KEY");

            Assert.Equal("01DEADBEEF\n02demo\n03admin\n04KEY\n", ticket);
            // the ticket signs in on its own
            Assert.NotNull(service.GetTemplates("", "", "", "DEADBEEF", ticket));
        }

        [Fact]
        public void RefusedCredentialsGiveEmptyAnswers()
        {
            // Each call answers a refused sign-in in its own way: Hello and GetDocumentContent
            // with an empty string, the save with false, the others with null.
            Assert.Equal("", service.Hello("demo", "admin", "wrong", "", "", "KEY"));
            Assert.Null(service.GetTemplates("demo", "admin", "wrong", "", ""));
            Assert.Null(service.GetDataByQuery("demo", "nobody", "secret", "", "", 0, ""));
            // A well-formed ticket naming an unknown user is refused as well.
            Assert.Null(service.GetTemplates("", "", "", "DEADBEEF", "01DEADBEEF\n02demo\n03nobody\n04\n"));
            Assert.False(service.SaveDocumentContent("demo", "admin", "wrong", "", "", -1, 0, 0, -1, 1, "x", "", "", "", "<x/>"));
            Assert.Equal("", service.GetDocumentContent("demo", "admin", "wrong", "", "", 1, 1));
            Assert.Null(service.GetReport("demo", "admin", "wrong", "", "", 200, 1, 0, 400, 1, -1, -1));
        }

        [Fact]
        public void GetTemplatesListsTheTemplatesWithTheirRootDirectories()
        {
            XmlDocument xml = service.GetTemplates("demo", "admin", "secret", "", "");

            Assert.Equal(new[] { "Projects", "Document Center", "CRM" }, Texts(xml, "Name"));
            // The root directories come from the krcompprops row that Company rewrote to the temp
            // folder.
            Assert.Equal(Path.Combine(company.Folder, "apps"), Texts(xml, "ApplicationRootDirectory")[0]);
            Assert.Equal(Path.Combine(company.Folder, "templates"), Texts(xml, "TemplateRootDirectory")[2]);
        }

        [Fact]
        public void GetApplicationsListsTheApplicationsOfTheTemplate()
        {
            XmlDocument xml = service.GetApplications("demo", "admin", "secret", "", "", 12);

            // Template 12 has applications 200 and 201, and 300 is the main form that the data
            // tests read.
            Assert.Equal(new[] { "200", "201" }, Texts(xml, "Id"));
            Assert.Equal(new[] { "12", "12" }, Texts(xml, "TemplateId"));
            Assert.Equal("300", Texts(xml, "MainFormId")[0]);
        }

        [Fact]
        public void GetDataPacksListsAllOrOneDataPackOfTheApplication()
        {
            // A data pack id of -1 asks for every data pack of the application; 401 asks for that
            // one alone.
            XmlDocument all = service.GetDataPacks("demo", "admin", "secret", "", "", 200, -1);
            XmlDocument one = service.GetDataPacks("demo", "admin", "secret", "", "", 200, 401);

            Assert.Equal(new[] { "400", "401" }, Texts(all, "Id"));
            // A parent of -1 marks a top-level data pack; 401 hangs under 400.
            Assert.Equal(new[] { "-1", "400" }, Texts(all, "ParentDataPackId"));
            Assert.Equal(new[] { "krproject", "krproject" }, Texts(all, "Table"));
            Assert.Equal(new[] { "401" }, Texts(one, "Id"));
        }

        [Fact]
        public void GetControlsByDataPackListsTheDataPacksControls()
        {
            XmlDocument xml = service.GetControlsByDataPack("demo", "admin", "secret", "", "", 400);

            Assert.Equal(new[] { "lid", "strname", "strmanager", "dtstart", "tmmeeting" }, Texts(xml, "Name"));
            // Only the four controls of type 1 become data columns; the type 0 key column does
            // not, which is why the data test below finds four columns.
            Assert.Equal(new[] { "0", "1", "1", "1", "1" }, Texts(xml, "ControlType"));
            Assert.Equal("300", Texts(xml, "FormId")[0]);
        }

        [Fact]
        public void GetDataByFormIdGivesAllRecordsOrOneInTheEditControlsColumns()
        {
            // Record -1 gives every record of form 300; 2 gives that record only.
            DataTable all = service.GetDataByFormId("demo", "admin", "secret", "", "", 300, -1).Tables["krproject"];
            DataTable one = service.GetDataByFormId("demo", "admin", "secret", "", "", 300, 2).Tables["krproject"];

            Assert.Equal(4, all.Columns.Count);
            Assert.Equal(2, all.Rows.Count);
            // Dates and times come back as formatted strings, not as date values.
            Assert.Equal(new object[] { "Apollo", "Ada Muster", "01.03.2026", "09:30" }, all.Rows[0].ItemArray);
            Assert.Equal(new object[] { "Zephyr", "Linus Beispiel", "15.11.2026", "14:05" }, ((DataRow)Assert.Single(one.Rows)).ItemArray);
        }

        [Fact]
        public void GetDataByQueryGivesTheLanguagesOrTheCompanyProperties()
        {
            // The number picks the query: 0 reads the languages and 3 the company properties.
            DataTable languages = service.GetDataByQuery("demo", "admin", "secret", "", "", 0, "").Tables["Query"];
            DataTable properties = service.GetDataByQuery("demo", "admin", "secret", "", "", 3, "").Tables["Query"];

            Assert.Equal(new[] { "Deutsch", "English" }, new[] { languages.Rows[0]["strname"], languages.Rows[1]["strname"] });
            Assert.Equal(company.Folder, ((DataRow)Assert.Single(properties.Rows))["strrootdir"]);
            // Values come back as strings, the version included.
            Assert.Equal("600", properties.Rows[0]["lversion"]);
        }

        [Fact]
        public void GetDMSFoldersGivesTheFolderTree()
        {
            XmlDocument xml = service.GetDMSFolders("demo", "admin", "secret", "", "");

            Assert.Equal(new[] { "Documents", "Letters", "Contracts" }, Texts(xml, "Name"));
            // Parent 0 marks the root folder; the other two folders sit under folder 1.
            Assert.Equal(new[] { "0", "1", "1" }, Texts(xml, "ParentId"));
        }

        [Fact]
        public void SavedDocumentContentIsReadBackByDocumentAndRevision()
        {
            // a missing folder falls back to folder 1, a missing application to 108
            Assert.True(service.SaveDocumentContent("demo", "admin", "secret", "", "", -1, 400, 2, -1, 99, "notes", "", "d", "k", "<notes>one</notes>"));
            // Both saves land in document 2; reading revisions 1 and 2 below shows the second save
            // added a revision rather than replacing the first.
            Assert.True(service.SaveDocumentContent("demo", "admin", "secret", "", "", -1, 400, 2, 2, 1, "notes", "", "d", "k", "<notes>two</notes>"));

            Assert.Equal("<notes>one</notes>", service.GetDocumentContent("demo", "admin", "secret", "", "", 2, 1));
            Assert.Equal("<notes>two</notes>", service.GetDocumentContent("demo", "admin", "secret", "", "", 2, 2));
            // The content is also written as a file named document_revision_name.xml in the
            // document center.
            Assert.True(File.Exists(Path.Combine(company.Folder, "files", "UpDMS", "DocumentCenter", "2_2_notes.xml")));

            // a rights key is read by the users whom it grants reading, and only by them
            company.Execute("UPDATE krdmsdocument SET txtrights='confidential' WHERE lid=2");
            Assert.Equal("<notes>two</notes>", service.GetDocumentContent("demo", "admin", "secret", "", "", 2, 2));
            // A user the rights key does not grant gets the same empty answer as a refused
            // sign-in.
            Assert.Equal("", service.GetDocumentContent("demo", "guest", "guest", "", "", 2, 2));
        }

        /// <summary>
        /// Checks for null first, so a refused report fails here and not inside the ServerDocument
        /// constructor.
        /// </summary>
        private static ServerDocument Open(byte[] report)
        {
            Assert.NotNull(report);
            return new ServerDocument(new MemoryStream(report), ".DOC");
        }

        private static object Cached(ServerDocument document, string name)
        {
            // Reads from the same host item that the add-in test seeds and the add-in reads at
            // startup.
            return document.CachedData.HostItems["WordReport.ThisDocument"].CachedData[name].DeserializeDataInstance();
        }

        [Fact]
        public void GetReportCustomizesTheApplicationsReportAndFillsItsCache()
        {
            // Report 1 is Project_Report.doc; the session passed in and record 2 end up in the
            // cache alongside the configured service address and CRM application.
            ServerDocument report = Open(service.GetReport("demo", "admin", "secret", "S1", "01S1\n02demo\n03admin\n04\n", 200, 1, 0, 400, 2, -1, -1));

            Assert.Equal("Project report", Encoding.UTF8.GetString(report.Content));
            Assert.Equal("http://127.0.0.1:8080/IWS/ReportService.asmx", Cached(report, "cachedWebServiceURL"));
            Assert.Equal("S1", Cached(report, "cachedSessionId"));
            Assert.Equal(200, Cached(report, "cachedApplicationId"));
            Assert.Equal(2, Cached(report, "cachedRecordId"));
            Assert.Equal(210, Cached(report, "cachedCRMAppId"));
            // The customization points to the add-in's deployment manifest.
            Assert.EndsWith("wordreport.application", report.AppManifest.DeployManifestPath);
        }

        [Fact]
        public void GetReportWithoutConfigurationTakesTheDefaultsAndReportDoc()
        {
            // With the configuration rows gone, the service falls back to a machine-name address,
            // to Report.doc for an unknown report and to not loading XML content.
            company.Execute("DELETE FROM krcompcfg");

            ServerDocument report = Open(service.GetReport("demo", "admin", "secret", "", "", 200, 7, 0, 400, 1, -1, -1));

            Assert.Equal("Report", Encoding.UTF8.GetString(report.Content));
            Assert.Equal(string.Format("http://{0}/IWS/ReportService.asmx", Environment.MachineName), Cached(report, "cachedWebServiceURL"));
            Assert.Equal(false, Cached(report, "cachedLoadXMLContent"));
        }

        [Fact]
        public void GetReportCopiesADMSWordDocumentAndDeletesTheCopy()
        {
            // With the last two arguments set, the report is 1_1_Letter.doc from the document
            // center; it is copied into the reports folder to be customized, and that copy is
            // removed again, as checked below.
            ServerDocument report = Open(service.GetReport("demo", "admin", "secret", "", "", 200, 0, 0, 400, 1, 1, 1));

            Assert.Equal("Letter", Encoding.UTF8.GetString(report.Content));
            Assert.Equal(2, Cached(report, "cachedFolderId"));
            Assert.Equal(1, Cached(report, "cachedDocumentId"));
            Assert.False(File.Exists(Path.Combine(company.Folder, "reports", "1_1_Letter.doc")));

            // a name with spaces is copied from its own file, under a name without them
            company.Execute("INSERT INTO krdmsrevision VALUES (1, 2, 'Dear Ada.doc', 'application/msword')");
            File.WriteAllText(Path.Combine(company.Folder, "files", "UpDMS", "DocumentCenter", "1_2_Dear Ada.doc"), "Dear Ada");
            Assert.Equal("Dear Ada", Encoding.UTF8.GetString(Open(service.GetReport("demo", "admin", "secret", "", "", 200, 0, 0, 400, 1, 1, 2)).Content));
        }

        [Fact]
        public void GetReportRefusesAReportWhoseRightsKeyGrantsTheUserNothing()
        {
            // The file exists, so the guest's refusal below can only come from the report's rights
            // key, not from a missing file.
            File.WriteAllText(Path.Combine(company.Folder, "reports", "Salaries.doc"), "Salaries");

            Assert.NotNull(service.GetReport("demo", "admin", "secret", "", "", 200, 2, 0, 400, 1, -1, -1));
            Assert.Null(service.GetReport("demo", "guest", "guest", "", "", 200, 2, 0, 400, 1, -1, -1));
        }

        [Fact]
        public void GetMailingListTypesListsTheApplicationsDataPackTables()
        {
            DataTable types = service.GetMailingListTypes("demo", "admin", "secret", "", "", 210).Tables[0];

            // Application 210 has one list type: data pack 410 on krcontact.
            Assert.Equal(new object[] { "410", "krcontact" }, ((DataRow)Assert.Single(types.Rows)).ItemArray);
            Assert.Null(service.GetMailingListTypes("demo", "admin", "wrong", "", "", 210));
        }

        private string[] Contacts(string listType, int option)
        {
            DataSet list = service.GetMailingList("demo", "admin", "secret", "", "", 210, listType, option);
            // A refused list type comes back as a data set without tables, so null marks refusal
            // and an empty array marks no matching contacts.
            if (list.Tables.Count == 0) return null;
            string[] ids = new string[list.Tables[0].Rows.Count];
            for (int i = 0; i < ids.Length; i++) ids[i] = (string)list.Tables[0].Rows[i]["lid"];
            return ids;
        }

        [Fact]
        public void GetMailingListFiltersTheContactsByTheCRMOptions()
        {
            // Option 0 applies no filter and gives all five sample contacts.
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Contacts("krcontact", 0));
            Assert.Equal(new[] { "1", "4" }, Contacts("krcontact", ch.Lorririx.Talsatia.Common.CRMOptions.CompanyDataOnly));
            Assert.Equal(new[] { "2", "5" }, Contacts("krcontact", ch.Lorririx.Talsatia.Common.CRMOptions.MainContactOnly));
            Assert.Equal(new[] { "1", "2", "5" }, Contacts("krcontact", ch.Lorririx.Talsatia.Common.CRMOptions.MailBlock));
            // only the tables of the application's data packs are read
            Assert.Null(Contacts("krproject", 0));
            // Text after the table name makes it no data pack table, so it is refused like any
            // other unknown name.
            Assert.Null(Contacts("krcontact WHERE 1=0 --", 0));
        }
    }
}
