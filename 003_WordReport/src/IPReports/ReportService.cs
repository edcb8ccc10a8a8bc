#pragma warning disable 1591

namespace WordReport.IPReports {
    using System;
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Data;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReportServiceSoap", Namespace="http://lorririx.ch/talsatia/")]
    public class ReportService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetApplicationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback HelloOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTemplatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataPacksOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetControlsByDataPackOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDMSFoldersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataByFormIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataByQueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMailingListTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMailingListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveDocumentContentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDocumentContentOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public ReportService() {
            this.Url = global::WordReport.Properties.Settings.Default.WordReport_IPReports_ReportService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetApplicationsCompletedEventHandler GetApplicationsCompleted;
        
        /// <remarks/>
        public event HelloCompletedEventHandler HelloCompleted;
        
        /// <remarks/>
        public event GetTemplatesCompletedEventHandler GetTemplatesCompleted;
        
        /// <remarks/>
        public event GetReportCompletedEventHandler GetReportCompleted;
        
        /// <remarks/>
        public event GetDataPacksCompletedEventHandler GetDataPacksCompleted;
        
        /// <remarks/>
        public event GetControlsByDataPackCompletedEventHandler GetControlsByDataPackCompleted;
        
        /// <remarks/>
        public event GetDMSFoldersCompletedEventHandler GetDMSFoldersCompleted;
        
        /// <remarks/>
        public event GetDataByFormIdCompletedEventHandler GetDataByFormIdCompleted;
        
        /// <remarks/>
        public event GetDataByQueryCompletedEventHandler GetDataByQueryCompleted;
        
        /// <remarks/>
        public event GetMailingListTypesCompletedEventHandler GetMailingListTypesCompleted;
        
        /// <remarks/>
        public event GetMailingListCompletedEventHandler GetMailingListCompleted;
        
        /// <remarks/>
        public event SaveDocumentContentCompletedEventHandler SaveDocumentContentCompleted;
        
        /// <remarks/>
        public event GetDocumentContentCompletedEventHandler GetDocumentContentCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorririx.ch/talsatia/GetApplications", RequestNamespace="http://lorririx.ch/talsatia/", ResponseNamespace="http://lorririx.ch/talsatia/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetApplications(string company, string user, string password, string sessionId, string ticket, int templateId) {
            object[] results = this.Invoke("GetApplications", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        templateId});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void GetApplicationsAsync(string company, string user, string password, string sessionId, string ticket, int templateId) {
            this.GetApplicationsAsync(company, user, password, sessionId, ticket, templateId, null);
        }
        
        /// <remarks/>
        public void GetApplicationsAsync(string company, string user, string password, string sessionId, string ticket, int templateId, object userState) {
            if ((this.GetApplicationsOperationCompleted == null)) {
                this.GetApplicationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetApplicationsOperationCompleted);
            }
            this.InvokeAsync("GetApplications", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        templateId}, this.GetApplicationsOperationCompleted, userState);
        }
        
        private void OnGetApplicationsOperationCompleted(object arg) {
            if ((this.GetApplicationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetApplicationsCompleted(this, new GetApplicationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorririx.ch/talsatia/Hello", RequestNamespace="http://lorririx.ch/talsatia/", ResponseNamespace="http://lorririx.ch/talsatia/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Hello(string company, string user, string password, string sessionId, string ticket, string clientPublicKey) {
            object[] results = this.Invoke("Hello", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        clientPublicKey});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void HelloAsync(string company, string user, string password, string sessionId, string ticket, string clientPublicKey) {
            this.HelloAsync(company, user, password, sessionId, ticket, clientPublicKey, null);
        }
        
        /// <remarks/>
        public void HelloAsync(string company, string user, string password, string sessionId, string ticket, string clientPublicKey, object userState) {
            if ((this.HelloOperationCompleted == null)) {
                this.HelloOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHelloOperationCompleted);
            }
            this.InvokeAsync("Hello", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        clientPublicKey}, this.HelloOperationCompleted, userState);
        }
        
        private void OnHelloOperationCompleted(object arg) {
            if ((this.HelloCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HelloCompleted(this, new HelloCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorririx.ch/talsatia/GetTemplates", RequestNamespace="http://lorririx.ch/talsatia/", ResponseNamespace="http://lorririx.ch/talsatia/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetTemplates(string company, string user, string password, string sessionId, string ticket) {
            object[] results = this.Invoke("GetTemplates", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void GetTemplatesAsync(string company, string user, string password, string sessionId, string ticket) {
            this.GetTemplatesAsync(company, user, password, sessionId, ticket, null);
        }
        
        /// <remarks/>
        public void GetTemplatesAsync(string company, string user, string password, string sessionId, string ticket, object userState) {
            if ((this.GetTemplatesOperationCompleted == null)) {
                this.GetTemplatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTemplatesOperationCompleted);
            }
            this.InvokeAsync("GetTemplates", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket}, this.GetTemplatesOperationCompleted, userState);
        }
        
        private void OnGetTemplatesOperationCompleted(object arg) {
            if ((this.GetTemplatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTemplatesCompleted(this, new GetTemplatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorririx.ch/talsatia/GetReport", RequestNamespace="http://lorririx.ch/talsatia/", ResponseNamespace="http://lorririx.ch/talsatia/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetReport(string company, string user, string password, string sessionId, string ticket, int applicationId, int reportId, int recordId, int documentId) {
            object[] results = this.Invoke("GetReport", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        applicationId,
                        reportId,
                        recordId,
                        documentId});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public void GetReportAsync(string company, string user, string password, string sessionId, string ticket, int applicationId, int reportId, int recordId, int documentId) {
            this.GetReportAsync(company, user, password, sessionId, ticket, applicationId, reportId, recordId, documentId, null);
        }
        
        /// <remarks/>
        public void GetReportAsync(string company, string user, string password, string sessionId, string ticket, int applicationId, int reportId, int recordId, int documentId, object userState) {
            if ((this.GetReportOperationCompleted == null)) {
                this.GetReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReportOperationCompleted);
            }
            this.InvokeAsync("GetReport", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        applicationId,
                        reportId,
                        recordId,
                        documentId}, this.GetReportOperationCompleted, userState);
        }
        
        private void OnGetReportOperationCompleted(object arg) {
            if ((this.GetReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReportCompleted(this, new GetReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorririx.ch/talsatia/GetDataPacks", RequestNamespace="http://lorririx.ch/talsatia/", ResponseNamespace="http://lorririx.ch/talsatia/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetDataPacks(string company, string user, string password, string sessionId, string ticket, int applicationId, int dataPackId) {
            object[] results = this.Invoke("GetDataPacks", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        applicationId,
                        dataPackId});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void GetDataPacksAsync(string company, string user, string password, string sessionId, string ticket, int applicationId, int dataPackId) {
            this.GetDataPacksAsync(company, user, password, sessionId, ticket, applicationId, dataPackId, null);
        }
        
        /// <remarks/>
        public void GetDataPacksAsync(string company, string user, string password, string sessionId, string ticket, int applicationId, int dataPackId, object userState) {
            if ((this.GetDataPacksOperationCompleted == null)) {
                this.GetDataPacksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataPacksOperationCompleted);
            }
            this.InvokeAsync("GetDataPacks", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        applicationId,
                        dataPackId}, this.GetDataPacksOperationCompleted, userState);
        }
        
        private void OnGetDataPacksOperationCompleted(object arg) {
            if ((this.GetDataPacksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataPacksCompleted(this, new GetDataPacksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorririx.ch/talsatia/GetControlsByDataPack", RequestNamespace="http://lorririx.ch/talsatia/", ResponseNamespace="http://lorririx.ch/talsatia/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetControlsByDataPack(string company, string user, string password, string sessionId, string ticket, int dataPackId) {
            object[] results = this.Invoke("GetControlsByDataPack", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        dataPackId});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void GetControlsByDataPackAsync(string company, string user, string password, string sessionId, string ticket, int dataPackId) {
            this.GetControlsByDataPackAsync(company, user, password, sessionId, ticket, dataPackId, null);
        }
        
        /// <remarks/>
        public void GetControlsByDataPackAsync(string company, string user, string password, string sessionId, string ticket, int dataPackId, object userState) {
            if ((this.GetControlsByDataPackOperationCompleted == null)) {
                this.GetControlsByDataPackOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetControlsByDataPackOperationCompleted);
            }
            this.InvokeAsync("GetControlsByDataPack", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        dataPackId}, this.GetControlsByDataPackOperationCompleted, userState);
        }
        
        private void OnGetControlsByDataPackOperationCompleted(object arg) {
            if ((this.GetControlsByDataPackCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetControlsByDataPackCompleted(this, new GetControlsByDataPackCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorririx.ch/talsatia/GetDMSFolders", RequestNamespace="http://lorririx.ch/talsatia/", ResponseNamespace="http://lorririx.ch/talsatia/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode GetDMSFolders(string company, string user, string password, string sessionId, string ticket) {
            object[] results = this.Invoke("GetDMSFolders", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        /// <remarks/>
        public void GetDMSFoldersAsync(string company, string user, string password, string sessionId, string ticket) {
            this.GetDMSFoldersAsync(company, user, password, sessionId, ticket, null);
        }
        
        /// <remarks/>
        public void GetDMSFoldersAsync(string company, string user, string password, string sessionId, string ticket, object userState) {
            if ((this.GetDMSFoldersOperationCompleted == null)) {
                this.GetDMSFoldersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDMSFoldersOperationCompleted);
            }
            this.InvokeAsync("GetDMSFolders", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket}, this.GetDMSFoldersOperationCompleted, userState);
        }
        
        private void OnGetDMSFoldersOperationCompleted(object arg) {
            if ((this.GetDMSFoldersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDMSFoldersCompleted(this, new GetDMSFoldersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorririx.ch/talsatia/GetDataByFormId", RequestNamespace="http://lorririx.ch/talsatia/", ResponseNamespace="http://lorririx.ch/talsatia/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDataByFormId(string company, string user, string password, string sessionId, string ticket, int formId, int recordId) {
            object[] results = this.Invoke("GetDataByFormId", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        formId,
                        recordId});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetDataByFormIdAsync(string company, string user, string password, string sessionId, string ticket, int formId, int recordId) {
            this.GetDataByFormIdAsync(company, user, password, sessionId, ticket, formId, recordId, null);
        }
        
        /// <remarks/>
        public void GetDataByFormIdAsync(string company, string user, string password, string sessionId, string ticket, int formId, int recordId, object userState) {
            if ((this.GetDataByFormIdOperationCompleted == null)) {
                this.GetDataByFormIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataByFormIdOperationCompleted);
            }
            this.InvokeAsync("GetDataByFormId", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        formId,
                        recordId}, this.GetDataByFormIdOperationCompleted, userState);
        }
        
        private void OnGetDataByFormIdOperationCompleted(object arg) {
            if ((this.GetDataByFormIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataByFormIdCompleted(this, new GetDataByFormIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorririx.ch/talsatia/GetDataByQuery", RequestNamespace="http://lorririx.ch/talsatia/", ResponseNamespace="http://lorririx.ch/talsatia/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDataByQuery(string company, string user, string password, string sessionId, string ticket, int queryId, string parameters) {
            object[] results = this.Invoke("GetDataByQuery", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        queryId,
                        parameters});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetDataByQueryAsync(string company, string user, string password, string sessionId, string ticket, int queryId, string parameters) {
            this.GetDataByQueryAsync(company, user, password, sessionId, ticket, queryId, parameters, null);
        }
        
        /// <remarks/>
        public void GetDataByQueryAsync(string company, string user, string password, string sessionId, string ticket, int queryId, string parameters, object userState) {
            if ((this.GetDataByQueryOperationCompleted == null)) {
                this.GetDataByQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataByQueryOperationCompleted);
            }
            this.InvokeAsync("GetDataByQuery", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        queryId,
                        parameters}, this.GetDataByQueryOperationCompleted, userState);
        }
        
        private void OnGetDataByQueryOperationCompleted(object arg) {
            if ((this.GetDataByQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataByQueryCompleted(this, new GetDataByQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorririx.ch/talsatia/GetMailingListTypes", RequestNamespace="http://lorririx.ch/talsatia/", ResponseNamespace="http://lorririx.ch/talsatia/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMailingListTypes(string company, string user, string password, string sessionId, string ticket, int applicationId) {
            object[] results = this.Invoke("GetMailingListTypes", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        applicationId});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetMailingListTypesAsync(string company, string user, string password, string sessionId, string ticket, int applicationId) {
            this.GetMailingListTypesAsync(company, user, password, sessionId, ticket, applicationId, null);
        }
        
        /// <remarks/>
        public void GetMailingListTypesAsync(string company, string user, string password, string sessionId, string ticket, int applicationId, object userState) {
            if ((this.GetMailingListTypesOperationCompleted == null)) {
                this.GetMailingListTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMailingListTypesOperationCompleted);
            }
            this.InvokeAsync("GetMailingListTypes", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        applicationId}, this.GetMailingListTypesOperationCompleted, userState);
        }
        
        private void OnGetMailingListTypesOperationCompleted(object arg) {
            if ((this.GetMailingListTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMailingListTypesCompleted(this, new GetMailingListTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorririx.ch/talsatia/GetMailingList", RequestNamespace="http://lorririx.ch/talsatia/", ResponseNamespace="http://lorririx.ch/talsatia/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMailingList(string company, string user, string password, string sessionId, string ticket, int applicationId, string listType, int option) {
            object[] results = this.Invoke("GetMailingList", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        applicationId,
                        listType,
                        option});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetMailingListAsync(string company, string user, string password, string sessionId, string ticket, int applicationId, string listType, int option) {
            this.GetMailingListAsync(company, user, password, sessionId, ticket, applicationId, listType, option, null);
        }
        
        /// <remarks/>
        public void GetMailingListAsync(string company, string user, string password, string sessionId, string ticket, int applicationId, string listType, int option, object userState) {
            if ((this.GetMailingListOperationCompleted == null)) {
                this.GetMailingListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMailingListOperationCompleted);
            }
            this.InvokeAsync("GetMailingList", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        applicationId,
                        listType,
                        option}, this.GetMailingListOperationCompleted, userState);
        }
        
        private void OnGetMailingListOperationCompleted(object arg) {
            if ((this.GetMailingListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMailingListCompleted(this, new GetMailingListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorririx.ch/talsatia/SaveDocumentContent", RequestNamespace="http://lorririx.ch/talsatia/", ResponseNamespace="http://lorririx.ch/talsatia/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveDocumentContent(string company, string user, string password, string sessionId, string ticket, int applicationId, int datapackId, int recordId, int documentId, int folderId, string filename, string title, string description, string keywords, string document) {
            object[] results = this.Invoke("SaveDocumentContent", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        applicationId,
                        datapackId,
                        recordId,
                        documentId,
                        folderId,
                        filename,
                        title,
                        description,
                        keywords,
                        document});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void SaveDocumentContentAsync(string company, string user, string password, string sessionId, string ticket, int applicationId, int datapackId, int recordId, int documentId, int folderId, string filename, string title, string description, string keywords, string document) {
            this.SaveDocumentContentAsync(company, user, password, sessionId, ticket, applicationId, datapackId, recordId, documentId, folderId, filename, title, description, keywords, document, null);
        }
        
        /// <remarks/>
        public void SaveDocumentContentAsync(string company, string user, string password, string sessionId, string ticket, int applicationId, int datapackId, int recordId, int documentId, int folderId, string filename, string title, string description, string keywords, string document, object userState) {
            if ((this.SaveDocumentContentOperationCompleted == null)) {
                this.SaveDocumentContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveDocumentContentOperationCompleted);
            }
            this.InvokeAsync("SaveDocumentContent", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        applicationId,
                        datapackId,
                        recordId,
                        documentId,
                        folderId,
                        filename,
                        title,
                        description,
                        keywords,
                        document}, this.SaveDocumentContentOperationCompleted, userState);
        }
        
        private void OnSaveDocumentContentOperationCompleted(object arg) {
            if ((this.SaveDocumentContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveDocumentContentCompleted(this, new SaveDocumentContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://lorririx.ch/talsatia/GetDocumentContent", RequestNamespace="http://lorririx.ch/talsatia/", ResponseNamespace="http://lorririx.ch/talsatia/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDocumentContent(string company, string user, string password, string sessionId, string ticket, int documentId, int revisionId) {
            object[] results = this.Invoke("GetDocumentContent", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        documentId,
                        revisionId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDocumentContentAsync(string company, string user, string password, string sessionId, string ticket, int documentId, int revisionId) {
            this.GetDocumentContentAsync(company, user, password, sessionId, ticket, documentId, revisionId, null);
        }
        
        /// <remarks/>
        public void GetDocumentContentAsync(string company, string user, string password, string sessionId, string ticket, int documentId, int revisionId, object userState) {
            if ((this.GetDocumentContentOperationCompleted == null)) {
                this.GetDocumentContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocumentContentOperationCompleted);
            }
            this.InvokeAsync("GetDocumentContent", new object[] {
                        company,
                        user,
                        password,
                        sessionId,
                        ticket,
                        documentId,
                        revisionId}, this.GetDocumentContentOperationCompleted, userState);
        }
        
        private void OnGetDocumentContentOperationCompleted(object arg) {
            if ((this.GetDocumentContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDocumentContentCompleted(this, new GetDocumentContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetApplicationsCompletedEventHandler(object sender, GetApplicationsCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetApplicationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetApplicationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Xml.XmlNode Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Xml.XmlNode)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void HelloCompletedEventHandler(object sender, HelloCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HelloCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal HelloCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetTemplatesCompletedEventHandler(object sender, GetTemplatesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTemplatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetTemplatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Xml.XmlNode Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Xml.XmlNode)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetReportCompletedEventHandler(object sender, GetReportCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetReportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public byte[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetDataPacksCompletedEventHandler(object sender, GetDataPacksCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDataPacksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDataPacksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Xml.XmlNode Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Xml.XmlNode)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetControlsByDataPackCompletedEventHandler(object sender, GetControlsByDataPackCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetControlsByDataPackCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetControlsByDataPackCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Xml.XmlNode Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Xml.XmlNode)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetDMSFoldersCompletedEventHandler(object sender, GetDMSFoldersCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDMSFoldersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDMSFoldersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Xml.XmlNode Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Xml.XmlNode)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetDataByFormIdCompletedEventHandler(object sender, GetDataByFormIdCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDataByFormIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDataByFormIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetDataByQueryCompletedEventHandler(object sender, GetDataByQueryCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDataByQueryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDataByQueryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetMailingListTypesCompletedEventHandler(object sender, GetMailingListTypesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMailingListTypesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMailingListTypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetMailingListCompletedEventHandler(object sender, GetMailingListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetMailingListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMailingListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void SaveDocumentContentCompletedEventHandler(object sender, SaveDocumentContentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SaveDocumentContentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal SaveDocumentContentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetDocumentContentCompletedEventHandler(object sender, GetDocumentContentCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDocumentContentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDocumentContentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
