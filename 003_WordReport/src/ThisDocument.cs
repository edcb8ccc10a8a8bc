using System;
using System.Xml;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace WordReport
{
    /// <summary>
    /// The add-in's document: takes the session values that the report service cached in the document,
    /// and shows the logo, template, data pack and data panes in its action pane.
    /// </summary>
    public partial class ThisDocument : Microsoft.Office.Tools.Word.DocumentBase
    {
        #region Session values
        public int applicationId = -1;
        public string company = "";
        public string user = "";
        public string password = "";
        public string sessionId = "";
        public string ticket = "";
        public IPReports.ReportService ipReports;
        public int formId = -1;
        public int recordId = -1;
        public int dataPackId = -1;
        public bool selectedDataPackId = false;
        public int crmTemplateId = 47;
        public bool initByAppId = false;
        public int templateId = -1;
        public int reportId = -1;
        #endregion

        #region Cached values, written by the report service
        [Cached] public string cachedWebServiceURL = "";
        [Cached] public string cachedCompany = "";
        [Cached] public string cachedSessionId = "";
        [Cached] public string cachedTicket = "";
        [Cached] public int cachedApplicationId = -1;
        [Cached] public int cachedReportId = -1;
        [Cached] public int cachedRecordId = -1;
        [Cached] public int cachedFolderId = -1;
        [Cached] public int cachedDocumentId = -1;
        [Cached] public int cachedRevisionId = -1;
        [Cached] public int cachedCRMAppId = -1;
        [Cached] public bool cachedLoadXMLContent = false;
        #endregion

        private LogoActionsPane logoPane;
        private TemplateActionsPane templatePane;
        private DataPackActionsPane dataPackPane;
        private DataActionsPane dataPane;

        public ThisDocument()
        {
            InternalStartup();
        }

        private void ThisDocument_Startup(object sender, EventArgs e)
        {
            company = cachedCompany;
            sessionId = cachedSessionId;
            ticket = cachedTicket;
            applicationId = cachedApplicationId;
            reportId = cachedReportId;
            recordId = cachedRecordId;
            // the document came with an application
            initByAppId = (applicationId > 0);

            ipReports = new IPReports.ReportService();
            if (cachedWebServiceURL.Length > 0)
            {
                ipReports.Url = cachedWebServiceURL;
            }

            logoPane = new LogoActionsPane();
            templatePane = new TemplateActionsPane(this);
            dataPackPane = new DataPackActionsPane(this);
            dataPane = new DataActionsPane(this);

            this.ActionsPane.Controls.Add(logoPane);
            this.ActionsPane.Controls.Add(templatePane);
            this.ActionsPane.Controls.Add(dataPackPane);
            this.ActionsPane.Controls.Add(dataPane);

            RefreshReportInfo();
            templatePane.FillComboBox();
        }

        private void ThisDocument_Shutdown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the template and fills the data packs of its application: the cached one when it is
        /// one of the template's (or the template has none), else the template's first. The CRM
        /// template shows the mailing lists of the cached CRM application instead.
        /// </summary>
        public void FillApplications(int templateId)
        {
            this.templateId = templateId;

            bool crm = (templateId == crmTemplateId);
            dataPane.SetRecordsVisibility(!crm);
            dataPane.SetCRMVisibility(crm);
            if (crm)
            {
                applicationId = cachedCRMAppId;
                RefreshReportInfo();
                dataPane.FillMailingListTypes();
                dataPackPane.FillComboBox(applicationId, templateId);
                return;
            }

            int appId = -1;
            XmlNode applications = ipReports.GetApplications(company, user, password, sessionId, ticket, templateId);
            if (applications != null)
            {
                foreach (XmlNode id in applications.SelectNodes("//Application/Id"))
                {
                    int value = int.Parse(id.InnerText);
                    if (appId == -1 || (initByAppId && value == cachedApplicationId))
                    {
                        appId = value;
                    }
                }
            }
            dataPackPane.FillComboBox(appId, templateId);
        }

        public string GetTableName()
        {
            return dataPackPane.GetTableName();
        }

        public void RefreshReportInfo()
        {
            dataPane.RefreshReportInfo();
        }

        #region VSTO Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisDocument_Startup);
            this.Shutdown += new System.EventHandler(ThisDocument_Shutdown);
        }

        #endregion
    }
}
