/*
 * Exposes SOAP web methods that log in to a session service, either with company, user and
 * password or with an existing ticket. They load data through COM collections and data pumps and
 * return it as XML documents, DataSets, strings or a byte array. Most methods run in the same
 * order: copy the ticket, call ConnectSession, do the work, then call DisconnectSession, which
 * destroys the ticket only when the caller sent none. GetReport is the long path. It fills the
 * instance's template fields through ReadConfig and locates or copies a Word file on disk. It then
 * checks DMS read rights, attaches or repoints a document-level Office customization, writes
 * connection values into the document's data cache and returns the saved bytes.
 * SaveDocumentContent and GetDocumentContent store and read XML text through the DMS.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data;
using System.Diagnostics;
using System.Xml;
using System.Reflection;
using System.Text;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace ch.Lorririx.Talsatia.WebService
{
    /// <summary>
    /// Web Service for Word reporting
    /// </summary>
    [WebService(Namespace = "http://lorririx.ch/talsatia/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class ReportService : System.Web.Services.WebService
    {
        // private data members
        private Helpers.UpDebugHelper comDebugHelper;
        /// <summary>
        /// The constructor trims this raw revision keyword, so "$Revision: 1.6 $" becomes "1.6" for
        /// the Hello message.
        /// </summary>
        private string version = "$Revision: 1.6 $";
        /// <summary>
        /// ReadConfig fills these six fields and only GetReport reads them, so ReadConfig must run
        /// before GetReport formats them. GetReport fills their placeholders with the machine name,
        /// the account, the install path or the document name.
        /// </summary>
        private string manifestPathTemplate;
        private string assemblyPathTemplate;
        private string documentPathTemplate;
        private string solutionName;
        private string solutionVersion;
        private string webServiceURLTemplate;

        /// <summary>
        /// The debug helper created here receives the traces written by GetApplications, Hello,
        /// GetTemplates and GetReport.
        /// </summary>
        public ReportService()
        {
            // Removing the keyword and the dollar signs, then trimming, leaves only the number
            // between them.
            version = version.Replace("Revision:","");
            version = version.Replace("$","");
            version = version.Trim();

            // Create debug interface 
            comDebugHelper = new Helpers.UpDebugHelperClass();
        }

        /**
        * Connect to session
        * Stores the session and ticket for common use.
        * @param   session     a session
	    * @param   ticket	    a ticket
        * @param   company     a company
        * @param	user	    a user
        * @param	password	a password
        * @return boolean  result
        */
        private bool ConnectSession( SessionService.Session session, ref string ticket, string company, string user, string password, ref string sessionId )
        {
            // Returns true only when the ticket service accepts the version. Any exception,
            // including one from creating or connecting the ticket, yields false. sessionId and
            // ticket are ref parameters, so a newly created pair flows back to the caller, which
            // later passes it to DisconnectSession.
            try
            {
                // connect session
      	        SessionService.Ticket ticketService = new SessionService.Ticket();
      	        bool versionOK = ticketService.IsAcceptedVersion( 600 );

                if (versionOK)
                {

                    // A new ticket is created when either value is missing; when both are present,
                    // the caller's pair is connected unchanged. Creation uses a fixed session id
                    // together with the caller's company, user and password.
                    if (sessionId.Length == 0 ||
                        ticket.Length == 0)
                    {
                        sessionId = "DEADBEEF";

                        ticket = ticketService.Create( sessionId, company, user, password, false, -1, "" );
                    }

   	                // connect ticket
	                session.ConnectTicket( sessionId, ticket );
                }
     	        // When the version is not accepted nothing is connected and false is returned,
     	        // which most web methods treat as a failed login.
     	        return versionOK;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /**
        * Disconnect from session
        * @param session   a session
       * @param ticket    a ticket
        * @param destroy   destroy ticket
        */
        private void DisconnectSession( SessionService.Session session, string ticket, string sessionId, bool destroyTicket )
        {

	        // Exceptions from disconnecting or destroying are swallowed, so this cleanup never
	        // throws back into a web method, even after a failed connect.
	        try
	        {
		        // Release ticket of current session user
		        session.DisconnectTicket();

		        SessionService.Ticket ticketService = new SessionService.Ticket();

		        // Release if ticket when destroy
		        if ( destroyTicket )
	            {
		            // Callers pass destroyTicket as "the original ticket was empty", so only
		            // tickets created by ConnectSession are destroyed and a ticket sent by the
		            // client survives the call.
		            ticketService.Destroy( sessionId, ticket );
	            }
	        }
	        catch (Exception)
	        {
	        }
        }

        /**
        * Fill dataset from a datapump
        * @param tableName   table name
        * @param dataPump    data pump
        * @param dataSet     data set, return value
        */
        private void FillDataSet( string tableName, Tools.DataPumpCOM dataPump, ref DataSet dataSet )
        {
            // table
            dataSet.Tables.Add( tableName );

            // columns
            for ( int i = 0; i < dataPump.FieldCount; i ++ )
            {
                // Columns take the pump's field names in field order. Columns.Add(name) creates
                // string columns, so each value is stored as text, and a repeated field name makes
                // Columns.Add throw DuplicateNameException.
                dataSet.Tables[ tableName ].Columns.Add( dataPump.FieldName( i ) );
            }

            // rows
            while ( !dataPump.IsEOF )
            {
                // Each record's values are read by field name in field order and added as one row.
                // An empty result leaves a table with columns but no rows. The pump is left at EOF
                // and not closed here, so closing it is up to the caller.
                object[] values = new object[ dataPump.FieldCount ];

                for ( int i = 0; i < dataPump.FieldCount; i ++ )
               {
                    values[ i ] = dataPump.Value( dataPump.FieldName( i ) );
                }

                // add the row
                dataSet.Tables[ tableName ].Rows.Add( values );

                // next record
                dataPump.MoveNext();
            }
        }

        /// <summary>
        /// Read properties from configuration table, or set default values.
        /// </summary>
        private void ReadConfig( SessionService.Session session )
        {
            // Lookup runs in two steps: the row named WordIntegration gives a group id, then every
            // row of that group is mapped by lsubid onto the fields. Subids outside 2 to 6 are
            // ignored.
            string sql;
            int groupId;
            Tools.DataPumpCOM dataPump = new Tools.DataPumpCOM();

            // Configuration
            sql = string.Format( "SELECT lgroupid FROM krcompcfg WHERE strname='WordIntegration'" );
            dataPump.Load( session, sql );
            groupId = 0;
            if ( !dataPump.IsEOF )
            {
                // If no row is found, groupId stays 0 and the defaults below apply; a non-numeric
                // value makes int.Parse throw out of ReadConfig.
                groupId = int.Parse( dataPump.Value( "lgroupid" ).ToString() );
            }
            dataPump.CloseQuery();

            if ( groupId > 0 )
            {
                //  Read config values
                sql = string.Format( "SELECT lsubid, strname, strvalue FROM krcompcfg WHERE lgroupid={0}", groupId );
                dataPump.Load( session, sql );
                while ( !dataPump.IsEOF )
                {
                    switch ( int.Parse( dataPump.Value( "lsubid" ).ToString() ) )
                    {
                        // Subid 2 seeds both the manifest and the assembly template from one base
                        // URL, since both are extended from it after the loop.
                        case 2:
                            manifestPathTemplate = dataPump.Value( "strvalue" ).ToString();
                            assemblyPathTemplate = manifestPathTemplate;
                            break;

                        case 3:
                            documentPathTemplate = dataPump.Value( "strvalue" ).ToString();
                            break;

                        case 4:
                            solutionName = dataPump.Value( "strvalue" ).ToString();
                            break;

                        case 5:
                            solutionVersion = dataPump.Value( "strvalue" ).ToString();
                            break;

                        case 6:
                            webServiceURLTemplate = dataPump.Value( "strvalue" ).ToString();
                            break;
                    }

                    dataPump.MoveNext();
                }
                dataPump.CloseQuery();
            }
            else
            {
                // Default values
                manifestPathTemplate = @"http://{0}/{1}rep/";
                assemblyPathTemplate = manifestPathTemplate;
                documentPathTemplate = @"{0}reports\{1}";
                solutionName = "wordreport";
                solutionVersion = "1.0.0.0";
                webServiceURLTemplate = @"http://{0}/{1}/ReportService.asmx";
            }

            // calculate
            manifestPathTemplate += solutionName + ".application";

            assemblyPathTemplate += solutionName + "_" + solutionVersion + "/" + solutionName + ".dll";
        }

        /// <summary>
        /// Get Talsatia Application collection
        /// </summary>
        [WebMethod( Description = "Get Talsatia Application collection" )]
        public System.Xml.XmlDocument GetApplications( string company, string user, string password, string sessionId, string ticket, int templateId )
        {
            // A failed connect returns null, and any exception is traced through the debug helper
            // and also returns null.
            try
            {
                // connect
                string t = ticket;
                SessionService.Session session = new SessionService.Session();
                if ( !ConnectSession( session, ref t, company, user, password, ref sessionId ) )
                {
                    // t may hold a freshly created ticket; the emptiness of the original ticket
                    // decides whether it is destroyed.
                    DisconnectSession( session, t, sessionId, ticket.Length == 0 );
                    return null;
                }

                // retrieve
	            AppService.ApplicationCollectionCOM apps = new AppService.ApplicationCollectionCOM(); 
	            apps.Load( session, templateId );

                // disconnect
				DisconnectSession( session, t, sessionId, ticket.Length == 0 );

                // Serialization happens after the session is disconnected, working on the already
                // loaded collection.
                return Helpers.XmlSerializerHelper.GetObjAsXmlDocument( apps );
            }
            catch (Exception ex)
            {
				string errorString = string.Format( "GetApplications() error: Source {0} : {1}\n",
												    ex.Source, ex.Message );

				comDebugHelper.Trace( errorString );
				return null;
			}
		}

		/// <summary>
		/// Hello Service
		/// </summary>
		[WebMethod( Description = "Hello Service" )]
		public string Hello( string company, string user, string password, string sessionId, string ticket, string clientPublicKey )
		{
			// The welcome text carries the trimmed revision and the executing assembly version. It
			// is returned unchanged when no login is attempted or when an exception is traced.
			string msg = string.Format("Welcome to Talsatia ReportService [{0}, Build: {1}]", version, Assembly.GetExecutingAssembly().GetName().Version);

			// login
			try
			{
                // A login is attempted only with both company and user, or with a ticket. For
                // example, an empty company with a non-empty ticket still connects through the
                // ticket.
                if (( company.Length > 0 && user.Length > 0 ) ||
					 ticket.Length > 0)
				{
					// connect
					string t = ticket;
					SessionService.Session session = new SessionService.Session();
					// The result is ignored: on failure t is still the caller's ticket, and that
					// is what is returned as the message.
					ConnectSession( session, ref t, company, user, password, ref sessionId );
	
					// Set public key into returning ticket
					int idx = t.IndexOf("\n04");
					// Checks for a line holding only "04". For "x\n04\ny", idx is 1 and the next
					// newline is at 4; since 4 - 1 = 3, the key is inserted at index 4, right
					// after "04" and before its newline.
					if ( t.IndexOf("\n",idx+1) - idx == 3 )
					{
						t = t.Insert(idx + 3, clientPublicKey);
					}

					// this is the returning ticket
					msg = t;

					// disconnect
					DisconnectSession( session, t, sessionId, ticket.Length == 0 );
				}
			}
            catch (Exception ex)
            {
				string errorString = string.Format( "Hello() error: Source {0} : {1}\n",
												    ex.Source, ex.Message );

				comDebugHelper.Trace( errorString );
			}
			// On a login attempt the caller gets the ticket text instead of the welcome message.
			return msg;
		}

        /// <summary>
        /// Get Talsatia Template collection
        /// </summary>
        [WebMethod( Description = "Get Talsatia Template collection" )]
        public System.Xml.XmlDocument GetTemplates( string company, string user, string password, string sessionId, string ticket )
        {
			try
			{
				// connect
				string t = ticket;
				SessionService.Session session = new SessionService.Session();
				if (!ConnectSession(session, ref t, company, user, password, ref sessionId))
				{
					DisconnectSession(session, t, sessionId, ticket.Length == 0);
					return null;
				}

				// retrieve
				AppService.TemplateCollectionCOM templates = new AppService.TemplateCollectionCOM();
                // Templates load only when the connected session reports a non-empty session id;
                // otherwise an empty collection is serialized.
                if (session.SessionId.Length > 0)
                {
					templates.Load(session);
				}

				// disconnect
				DisconnectSession(session, t, sessionId, ticket.Length == 0);

				if (templates.Count == 0)
				{
					// Zero templates is traced but still returned as a serialized empty collection
					// rather than null.
					comDebugHelper.Trace("Function GetTemplates resolved 0 templates\n");
				}

				return Helpers.XmlSerializerHelper.GetObjAsXmlDocument(templates);
			}
            catch (Exception ex)
            {
				string errorString = string.Format("GetTemplates() error: Source {0} : {1}\n",
												    ex.Source, ex.Message);

				comDebugHelper.Trace(errorString);
				return null;
			}
		}

        /// <summary>
        /// Get Talsatia Report by
        /// </summary>
        [WebMethod( Description = "Get Talsatia Report" )]
        public byte[] GetReport( string company, string user, string password, string sessionId, string ticket,
                                  int applicationId, int reportId, int queryId, int datapackId, int recordId, int documentId, int revisionId )
        {
            // connect
            string t = ticket;
            // No try block wraps the whole method, so exceptions outside the guarded blocks below,
            // such as those from configuration, SQL or DMS lookups, propagate out of the web
            // method instead of returning null.
            SessionService.Session session = new SessionService.Session();
            if ( !ConnectSession( session, ref t, company, user, password, ref sessionId ) )
            {
                DisconnectSession( session, t, sessionId, ticket.Length == 0 );
                return null;
            }

            // config
            ReadConfig( session );

            // calculate
            string installDir, templateName, installApp;
            // The account is taken before the trailing backslash is added. For "D:\data\shop",
            // LastIndexOf returns 7 and myaccount is "shop"; with the backslash already added it
            // would be empty.
            installDir = session.NativeObject.Company.RootDirectory;
            string myaccount = installDir.Substring( installDir.LastIndexOf('\\') + 1 );
            string manifestLocation = string.Format( manifestPathTemplate, System.Environment.MachineName, myaccount );
            string assemblyLocation = string.Format( assemblyPathTemplate, System.Environment.MachineName, myaccount );
            // documentPathTemplate expects installDir to end with a backslash: the default
            // "{0}reports\{1}" then gives "D:\data\shop\reports\My_Report.doc".
            if ( !installDir.EndsWith( @"\" ) )
            {
                installDir += @"\";
            }
            // The second placeholder receives the fixed text "IWS", not the account used for the
            // manifest.
            string webServiceURL = string.Format( webServiceURLTemplate, System.Environment.MachineName, "IWS" );

			// folderId, crmAppId and loadXMLContent keep these defaults unless a lookup sets them,
			// and all three are written into the document cache later.
			int folderId = -1;
 			// Stays true only in the Word branch, since the report branch clears it, so only a
 			// copied DMS Word file is deleted after reading.
 			bool shouldDelete = true;

			bool hasRights = false;
			bool loadXMLContent = false;
			string documentName = "";
			string downloadDocument = "";
			string fileType = "";
			string documentKey = "";
			string sql = "";
			int crmAppId = -1, appId;
			byte[] buffer = null;
			Tools.DataPumpCOM dataPump = new Tools.DataPumpCOM();

			// get the CRMApp ID
			crmAppId = -1;
			// Looks up an application by a fixed template id; if there is no row, crmAppId stays
			// -1 and that value is cached.
			sql = string.Format( "SELECT lid  " +
								 "FROM krapp " +
								 "WHERE ltemplateid=47");
			dataPump.Load( session, sql );
			if ( !dataPump.IsEOF )
			{
				crmAppId = int.Parse( dataPump.Value( "lid" ).ToString() );
			}
			dataPump.CloseQuery();

            // calculate
            if ( documentId > 0 && revisionId > 0 )
            {
                // need to delete after
                shouldDelete = true;

                // DMS
                DMS.DMSDocument doc = new DMS.DMSDocumentClass();
                // Only when both ids are positive does the DMS supply the name, rights key, MIME
                // type and folder; otherwise they stay empty and the report branch below runs.
                doc.Init( session.NativeObject, documentId, (int)DMS.LockId.READ_LOCK );
                if ( doc != null )
                {
                    // properties
                    documentName = doc.get_FileName( revisionId );
					documentKey = doc.Rights;
					fileType = doc.get_FileType( revisionId );
					// set folder
					folderId = doc.Folder;
				}
            }

            // the DMS file keeps its name; only the downloaded copy is named without spaces
            string dmsDocumentName = documentName;
            // For example, "Sales Report.doc" is downloaded as "Sales_Report.doc", while the copy
            // source keeps "Sales Report.doc".
            documentName = documentName.Replace( " ", "_" );
 
            // The Word branch needs both a DMS file name and a MIME type containing
            // application/msword; anything else, including a DMS XML document, goes to the report
            // branch.
            if ( documentName.Length > 0 && fileType.Contains( "application/msword" ) )
            {
                sql = string.Format( "SELECT ltemplateid, strdir, strname " +
                                        "FROM krapp WHERE lid=108" );
                // The row for a fixed application id chooses the folder: for template id 40 or 41
                // it is the application name, otherwise the application directory.
                dataPump.Load( session , sql );
                if ( !dataPump.IsEOF )
                {
                    appId = int.Parse( dataPump.Value("ltemplateid").ToString() );
                    if ( appId == 40 || appId == 41 ) 
                         // not in the template to avoid construction errors                      
                         // workflow function table or report documents manager                       
                    {
                        installApp = dataPump.Value( "strname" ).ToString();                                 
                    }
                    else
                    {
                        installApp = dataPump.Value( "strdir" ).ToString();
                    }
                }
                else
                {           
                    // Without that row, fixed fallbacks are used, and appId 40 drives the template
                    // lookup below.
                    installApp = "Document Center";     
                    appId = 40; 
                }
                dataPump.CloseQuery();

                sql = string.Format( "SELECT strdir FROM krapptempl WHERE lid={0}", appId );
                dataPump.Load(session, sql);
                if (!dataPump.IsEOF)
                {
                    templateName = dataPump.Value( "strdir" ).ToString();
                }
                else
                {
                    // If the template has no row, this fixed directory name is used.
                    templateName = "UpSystem";
                }
                dataPump.CloseQuery();

                downloadDocument = string.Format( documentPathTemplate, installDir, documentName );
                // For example, "D:\data\shop\files\UpSystem\Document Center\Sales Report.doc" is
                // copied to "D:\data\shop\reports\Sales_Report.doc".
                string newDocument = string.Format( @"{0}files\{1}\{2}\{3}", installDir, templateName, installApp, dmsDocumentName );
                try
                {
                    // The copy overwrites an earlier download. A failure is only traced, and the
                    // later ServerDocument steps then hit the missing file.
                    System.IO.File.Copy( newDocument, downloadDocument, true );
                }
                catch ( Exception ex )
                {
                    comDebugHelper.Trace( string.Format( "File copy error {0}", ex.ToString() ) );
                }
            }
 
            else
            {
                // saved a report (UpDataPackDesigner) which hasn t a xml structure.
                // the word report is connected via the table kruploadfile (data pack design)
                sql = string.Format( "SELECT krreports.txtrights, kruploadfile.strfilename, kruploadfile.strphysicalpath " +
                                     "FROM krreports INNER JOIN kruploadfile ON kruploadfile.lid=krreports.ldocumentid " +
                                     "WHERE  krreports.lreportid={0} AND  krreports.ldatapackid={1} AND  krreports.lappid={2} AND  krreports.lqueryid={3}",  
                                      reportId, datapackId, applicationId, queryId);

                    // Finds the uploaded Word file linked to this report, data pack, application
                    // and query; the rights key comes from the report row.
                    dataPump.Load( session, sql );
                if (!dataPump.IsEOF)
                {
					documentName = dataPump.Value("strfilename").ToString();
					
					// document's rights
					documentKey = dataPump.Value( "txtrights" ).ToString();
				}
				else
				{
					// no record from DataPack.DataPack.GetDocument, saved with UpReport.DataPackDefinition.Save
					documentName = "Report.doc";
					// fileType is set only in the DMS branch, so XML loading is flagged only when
					// a DMS document of that type had no matching report row.
					if (fileType.Contains(@"application/xml-talsatia"))
					{
						loadXMLContent = true;
					}
				}

				// set the flag for file deletion
				// a temporal file will be created in the client /content directory, 
				// it need to be removed from the webservice context.but if the app is not customized
				// the file will be owned by the machine which requested it.
				shouldDelete = false;

				// The joined file name, or "Report.doc" when there is no row, gets the same
				// underscore replacement and download path as the Word branch.
				documentName = documentName.Replace(" ", "_");
				downloadDocument = string.Format( documentPathTemplate, installDir, documentName );
			}
 
			// document's rights
			if (documentKey.Length > 0)
			{
			    // An empty rights key grants access. Otherwise HasRight with READ_MASK must return
			    // a positive value; if not, nothing is opened and null is returned.
			    DMS.DMSRights rightHelper = new DMS.DMSRightsClass();
				rightHelper.Init( session.NativeObject );
				if (rightHelper.HasRight( documentKey, session.NativeObject.User, DMS.RightsMask.READ_MASK ) > 0)
				{
					hasRights = true;
				}
			}
			else
            {
				hasRights = true;
			}

			// open the document, save the document
			if ( hasRights == true )
			{
				System.IO.FileStream stream = null;
				ServerDocument serverDocument = null;

				// Set when the document needs a fresh customization, either because it had none or
				// because updating the existing one failed.
				bool docNotCustomized = false;
				// the document-level customizations in a document can be retrieved with the solution and manifest URIs.
				// use IsCustomized to determine whether a document has document-level customizations.

				string directory = System.IO.Path.GetDirectoryName(downloadDocument);

				// Changes the process-wide current directory to the document's folder before the
				// ServerDocument calls; an empty directory part leaves it unchanged.
				if (directory.Length > 0)
				{
					System.IO.Directory.SetCurrentDirectory(directory);
				}

				try
				{
					// A missing file is caught below and leaves docNotCustomized false, so no
					// customization is added and the cache step then fails and is traced.
					if (ServerDocument.IsCustomized(downloadDocument))
					{
						// update a document level customization
						// Before customizing a word template, you must have permission to access the Microsoft Visual Studio Tools for Office deployment location. 
						// Otherwise, customizing a Word template can fail.

						try
						{
							// Open the document with ServerDocument. This automatically loads all customizations bound to the document,
							// provided that the assembly location is configured to allow full trust.
							serverDocument = new ServerDocument(downloadDocument, false);

							// Update the manifest path to point to a new manifest deployed on the server.
							serverDocument.AppManifest.DeployManifestPath = manifestLocation;


							// Points the existing customization at the manifest and assembly URLs
							// from ReadConfig and saves. serverDocument stays open for the cache
							// step.
							serverDocument.AppManifest.Dependency.AssemblyPath = assemblyLocation;
							serverDocument.Save();
						}
						catch (Exception)
						{
							// Remove the customization, it is added again below.
							ServerDocument.RemoveCustomization(downloadDocument);
							// Falls through to AddCustomization below, which attaches the
							// configured solution again.
							docNotCustomized = true;
						}
					}
					else
					{
						// An uncustomized document always gets the configured solution attached
						// below.
						docNotCustomized = true;
					}
				}
				catch (System.IO.FileNotFoundException ex)
				{
					comDebugHelper.Trace(string.Format("File not found: {0}\n", downloadDocument));
					comDebugHelper.Trace(ex.Message + "\n");
				}
				catch (Exception ex)
				{
					comDebugHelper.Trace(string.Format("Unexpected exception: {0}\n", downloadDocument));
					comDebugHelper.Trace(ex.Message + "\n");
				}

				if (docNotCustomized == true)
				{
					try
					{
						// Customize the document.

						ServerDocument.AddCustomization(downloadDocument,
							string.Format(
								"{0}_{1}\\{2}.dll",
								solutionName, solutionVersion, solutionName),
							manifestLocation,
							solutionVersion
							, true
							);

						// Then open the document.
						stream = new System.IO.FileStream(downloadDocument, System.IO.FileMode.Open, System.IO.FileAccess.Read);

						// Create a new ServerDocument instance and pass it the file stream to open the document.
						serverDocument = new ServerDocument(stream, ".DOC");
					}
					catch (System.Runtime.InteropServices.COMException excep)
					{
						// Only COMException is caught here; any other exception from adding the
						// customization or opening the file propagates out of GetReport.
						comDebugHelper.Trace(string.Format("AddCustomization: {0}\n", downloadDocument));
						comDebugHelper.Trace(excep.Message);
						comDebugHelper.Trace(excep.ToString());
					}
				}

				// If no ServerDocument was opened above, the first member access here throws, the
				// general handler traces it, and buffer stays null.
				try
				{
					// Document-Level Data Caching
					// In your solution, do the following to initialize the contents of the data cache 
					// so that cached information is available the first time the solution runs:
					// If the word application is customized then the code is running from cache

                    if (ServerDocument.IsCacheEnabled(downloadDocument))
                    {
                        // Initialize the contents of the data cache so that cached information 
                        // is available the first time the solution runs.
                        if (serverDocument.CachedData.HostItems.Count == 0)
                        {
                            // The host item and its twelve entries are declared only when the
                            // cache has no host items. The lookups below index by these names, so
                            // each must already exist.
                            serverDocument.CachedData.HostItems.Add("WordReport.ThisDocument");
                            if (serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData.Count == 0)
                            {
                                serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData.Add("cachedWebServiceURL", "System.String");
                                serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData.Add("cachedCompany", "System.String");
                                serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData.Add("cachedSessionId", "System.String");
                                serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData.Add("cachedTicket", "System.String");

                                serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData.Add("cachedApplicationId", "System.Int32");
                                serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData.Add("cachedReportId", "System.Int32");
                                serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData.Add("cachedRecordId", "System.Int32");
                                serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData.Add("cachedFolderId", "System.Int32");
                                serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData.Add("cachedDocumentId", "System.Int32");
                                serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData.Add("cachedRevisionId", "System.Int32");
								serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData.Add("cachedCRMAppId", "System.Int32");
 								serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData.Add("cachedLoadXMLContent", "System.Boolean");
                            }
                        }

                        // Each request overwrites the cached values. The ticket stored is the
                        // caller's original parameter, not t, so it is empty when ConnectSession
                        // created the ticket.
                        serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData["cachedWebServiceURL"].SerializeDataInstance(webServiceURL);
                        serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData["cachedCompany"].SerializeDataInstance(company);
                        serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData["cachedSessionId"].SerializeDataInstance(sessionId);
                        serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData["cachedTicket"].SerializeDataInstance(ticket);

                        serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData["cachedApplicationId"].SerializeDataInstance(applicationId);
                        serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData["cachedReportId"].SerializeDataInstance(reportId);
                        serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData["cachedRecordId"].SerializeDataInstance(recordId);
                        serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData["cachedFolderId"].SerializeDataInstance(folderId);
                        serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData["cachedDocumentId"].SerializeDataInstance(documentId);
                        serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData["cachedRevisionId"].SerializeDataInstance(revisionId);
						serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData["cachedCRMAppId"].SerializeDataInstance(crmAppId);

                        serverDocument.CachedData.HostItems["WordReport.ThisDocument"].CachedData["cachedLoadXMLContent"].SerializeDataInstance(loadXMLContent);

                     }
                    else
                    {
                        comDebugHelper.Trace("Cache not enabled");
                    }

                    // save customized serverDocument
                    serverDocument.Save();
                    // When the saved instance exposes no bytes, the file is reopened from disk
                    // through a stream so that Document can return them.
                    if (serverDocument.Document == null)
                    {
                        serverDocument.Close();
                        stream = new System.IO.FileStream( downloadDocument, System.IO.FileMode.Open, System.IO.FileAccess.Read );
                        serverDocument = new ServerDocument( stream, ".DOC" );
                    }
                     // Return the saved word document in a buffer
                    buffer = serverDocument.Document;
                }
                catch (CannotLoadManifestException cn)
                {
                    // Like the other handlers, this only traces, and buffer stays null.
                    comDebugHelper.Trace(string.Format("Not a customized document: {0}\n", downloadDocument));
                    comDebugHelper.Trace(cn.Message + "\n");
                }
                catch (System.IO.FileNotFoundException ex)
                {
					comDebugHelper.Trace(string.Format("File not found: {0}\n", downloadDocument));
					comDebugHelper.Trace(ex.Message + "\n");
				}
                catch (Exception ex)
                {
                    comDebugHelper.Trace(string.Format("Unexpected Exception: {0}\n", downloadDocument));
                    comDebugHelper.Trace(ex.Message + "\n");
				}
                finally
                {
					// Cleanup runs whatever the outcome of the cache step: first the
					// ServerDocument, then the stream, then the temporary copy when shouldDelete
					// is set.
					if (serverDocument != null)
					{
						serverDocument.Close();
					}
 

          			// close file stream
					if (stream != null)
					{
						stream.Close();
					}

                    // delete downloaded file
                    if (shouldDelete)
					{
						System.IO.File.Delete(downloadDocument);
					}
				}
			}

			// disconnect
			DisconnectSession(session, t, sessionId, ticket.Length == 0);

			// buffer is null unless the saved bytes were read, for example when rights were
			// missing or a step failed.
			return buffer;
        }

        /// <summary>
        /// Get Talsatia DataPack collection
        /// </summary>
        [WebMethod( Description = "Get Talsatia DataPack collection" )]
        public System.Xml.XmlDocument GetDataPacks( string company, string user, string password, string sessionId, string ticket,
												    int applicationId, int dataPackId )
        {
            // Follows the same connect, load, disconnect and serialize order as GetApplications,
            // but exceptions here are not traced; they only turn into null.
            try
            {
                // connect
                string t = ticket;
                SessionService.Session session = new SessionService.Session();
                if ( !ConnectSession( session, ref t, company, user, password, ref sessionId ) )
                {
                    DisconnectSession( session, t, sessionId, ticket.Length == 0 );
                    return null;
                }

                // retrieve
	            AppService.DataPackCollectionCOM dataPacks = new AppService.DataPackCollectionCOM();
				dataPacks.Load( session, applicationId, dataPackId );

                // disconnect
				DisconnectSession( session, t, sessionId, ticket.Length == 0 );

                return Helpers.XmlSerializerHelper.GetObjAsXmlDocument( dataPacks );
            }
            catch (Exception)
            {
				return null;
			}
		}

		/// <summary>
		/// Get Talsatia Control collection by datapack
		/// </summary>
		[WebMethod( Description = "Get Talsatia Control collection selected by DataPackId" )]
		public System.Xml.XmlDocument GetControlsByDataPack( string company, string user, string password, string sessionId, string ticket,
															 int dataPackId )
		{
			// dataPackId selects the controls; as elsewhere, a failed connect or any exception
			// returns null.
			try
			{
				// connect
				string t = ticket;
				SessionService.Session session = new SessionService.Session();
				if ( !ConnectSession( session, ref t, company, user, password, ref sessionId ) )
				{
					DisconnectSession( session, t, sessionId, ticket.Length == 0 );
					return null;
				}

				// retrieve
				AppService.ControlCollectionCOM controls = new AppService.ControlCollectionCOM();
				controls.LoadByDataPack( session, dataPackId );

				// disconnect
				DisconnectSession( session, t, sessionId, ticket.Length == 0 );

				return Helpers.XmlSerializerHelper.GetObjAsXmlDocument( controls );
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Get Talsatia DMS folders
		/// </summary>
		[WebMethod( Description = "Get Talsatia DMS folders" )]
		public System.Xml.XmlDocument GetDMSFolders( string company, string user, string password, string sessionId, string ticket )
		{
			// Loads the DMS folder collection for the connected session and returns it serialized,
			// or null on failure.
			try
			{
				// connect
				string t = ticket;
				SessionService.Session session = new SessionService.Session();
				if ( !ConnectSession( session, ref t, company, user, password, ref sessionId ) )
				{
					DisconnectSession( session, t, sessionId, ticket.Length == 0 );
					return null;
				}

				// retrieve
				DMS.FolderCollectionCOM dmsFolders = new DMS.FolderCollectionCOM();
				dmsFolders.Load( session );

				// disconnect
				DisconnectSession( session, t, sessionId, ticket.Length == 0 );

				return Helpers.XmlSerializerHelper.GetObjAsXmlDocument( dmsFolders );
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Get Talsatia datapump
		/// </summary>
		[WebMethod( Description = "Get Talsatia data by FormId" )]
		public System.Data.DataSet GetDataByFormId( string company, string user, string password, string sessionId, string ticket, int formId, int recordId )
		{
			// Columns come from the form's edit controls, not from the table's fields, so each
			// value is read by control name.
			try
			{
				// dataset to return
				DataSet ds = new DataSet();

				// connect
				string t = ticket;
				SessionService.Session session = new SessionService.Session();
				if ( !ConnectSession( session, ref t, company, user, password, ref sessionId ) )
				{
					DisconnectSession( session, t, sessionId, ticket.Length == 0 );
					return null;
				}

				// get controls
				AppService.ControlCollectionCOM controls = new AppService.ControlCollectionCOM();
				controls.Load( session, formId );

				// get data
				string table;
				Tools.DataPumpCOM dataPump = new Tools.DataPumpCOM();
				// Loading by form id exposes the table name. A recordId of -1 replaces that load
				// with every row of the table.
				dataPump.Load( session, formId );
				table = dataPump.Table;

				if ( recordId == -1 )
				{
					// load all records
					string sql = string.Format( "SELECT * FROM {0}", table );
					dataPump.Load( session, sql );
				}

				// fill the dataset
				ds.Tables.Add( table );

				foreach ( AppService.Control control in controls.EditControls )
				{
					ds.Tables[table].Columns.Add( control.Name );
				}

				// Other negative values skip the reload but still run the all-records loop over
				// the form-id load.
				if ( recordId > -1 )
				{
					// load the specified record
					dataPump.MoveTo( recordId );

					// MoveTo positions the pump on the record id, and a single row is built with
					// "" as the fallback for a missing field.
					object[] values = new object[controls.EditControls.Count];
					int idx = 0;

					foreach ( AppService.Control control in controls.EditControls )
					{
						if ( control.DataType == "DATE" )
						{
							// Dates and times are sent as text. A value that is not IFormattable,
							// such as the "" fallback, ignores the format string and passes
							// through unchanged.
							values[idx] = string.Format( "{0:dd.MM.yyyy}", dataPump.ValueByFieldName( control.Name, "" ) );
						}
						else
						if ( control.DataType == "TIME" )
						{
							values[idx] = string.Format( "{0:HH:mm}", dataPump.ValueByFieldName( control.Name, "" ) );
						}
						else
						{
							values[idx] = dataPump.ValueByFieldName( control.Name, "" );
						}
						idx ++;
					}

					ds.Tables[table].Rows.Add( values );
				}
				else
				{
					// load all records
					while ( !dataPump.IsEOF )
					{
						object[] values = new object[ controls.EditControls.Count ];
						int idx = 0;

						// Same per-control conversion as the single-record branch, but read with
						// Value for each row until EOF.
						foreach ( AppService.Control control in controls.EditControls )
						{
							if ( control.DataType == "DATE" )
							{
								values[idx] = string.Format( "{0:dd.MM.yyyy}", dataPump.Value( control.Name ) );
							}
							else
							if ( control.DataType == "TIME" )
							{
								values[idx] = string.Format( "{0:HH:mm}", dataPump.Value( control.Name ) );
							}
							else
							{
								values[idx] = dataPump.Value( control.Name );
							}
							idx ++;
						}

						ds.Tables[table].Rows.Add( values );

						// next record
						dataPump.MoveNext();
					}
				}

				// disconnect
				DisconnectSession( session, t, sessionId, ticket.Length == 0 );

				return ds;
			} 
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Get Talsatia query result
		/// </summary>
		[WebMethod( Description = "Get Talsatia data by Query" )]
		public System.Data.DataSet GetDataByQuery( string company, string user, string password, string sessionId, string ticket, int queryId, string parameters )
		{
			try
			{
				// dataset to return
				DataSet ds = new DataSet();

				// connect
				string t = ticket;
				SessionService.Session session = new SessionService.Session();
				if ( !ConnectSession( session, ref t, company, user, password, ref sessionId ) )
				{
					DisconnectSession( session, t, sessionId, ticket.Length == 0 );
					return null;
				}

				// get data
				string tableName = "Query";
				string sql;
				// Only queryId 0 selects the language table; every other value, including
				// negatives, reads the company properties. The result table is named Query.
				switch ( queryId )
				{
					case 0:
						sql = "SELECT * FROM krlang" ;
						break;

					default:
						sql = "SELECT strrootdir, strrooturl, lversion FROM krcompprops";
						break;

				}
				Tools.DataPumpCOM dataPump = new Tools.DataPumpCOM();
				dataPump.Load( session, sql );
				FillDataSet( tableName, dataPump, ref ds );

				// disconnect
				DisconnectSession( session, t, sessionId, ticket.Length == 0 );

				return ds;
			} 
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Get the mailing list types of an application: its data packs, id and table
		/// </summary>
		[WebMethod( Description = "Get Talsatia mailing list types" )]
		public System.Data.DataSet GetMailingListTypes( string company, string user, string password, string sessionId, string ticket, int applicationId )
		{
			try
			{
				// dataset to return
				DataSet ds = new DataSet();

				// connect
				string t = ticket;
				SessionService.Session session = new SessionService.Session();
				if ( !ConnectSession( session, ref t, company, user, password, ref sessionId ) )
				{
					DisconnectSession( session, t, sessionId, ticket.Length == 0 );
					return null;
				}

				// retrieve
				AppService.DataPackCollectionCOM dataPacks = new AppService.DataPackCollectionCOM();
				dataPacks.Load( session, applicationId, -1 );

				// Both columns are strings, so a data pack with Id 12 on table tbl1 adds the row
				// ("12", "tbl1").
				ds.Tables.Add( "MailingListTypes" );
				ds.Tables[0].Columns.Add( "id" );
				ds.Tables[0].Columns.Add( "name" );
				foreach ( AppService.DataPack dataPack in dataPacks )
				{
					ds.Tables[0].Rows.Add( dataPack.Id, dataPack.Table );
				}

				// disconnect
				DisconnectSession( session, t, sessionId, ticket.Length == 0 );

				return ds;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Get a mailing list: the records of the application's data pack whose table is listType,
		/// filtered by the Common.CRMOptions flags in option
		/// </summary>
		[WebMethod( Description = "Get Talsatia mailing list" )]
		public System.Data.DataSet GetMailingList( string company, string user, string password, string sessionId, string ticket, int applicationId, string listType, int option )
		{
			try
			{
				// dataset to return
				DataSet ds = new DataSet();

				// connect
				string t = ticket;
				SessionService.Session session = new SessionService.Session();
				if ( !ConnectSession( session, ref t, company, user, password, ref sessionId ) )
				{
					DisconnectSession( session, t, sessionId, ticket.Length == 0 );
					return null;
				}

				// the table is the one of the data pack found, not the caller's text
				AppService.DataPackCollectionCOM dataPacks = new AppService.DataPackCollectionCOM();
				dataPacks.Load( session, applicationId, -1 );
				string table = "";
				// listType is only compared with the packs' table names. When several packs share
				// a name the last one wins; with no match the table stays empty and an empty
				// DataSet is returned.
				foreach ( AppService.DataPack dataPack in dataPacks )
				{
					if ( dataPack.Table == listType )
					{
						table = dataPack.Table;
					}
				}

				if ( table.Length > 0 )
				{
					// "WHERE 1=1" lets each flag append an AND clause: CompanyDataOnly plus
					// MailBlock gives "SELECT * FROM t WHERE 1=1 AND lcompany=1 AND lmailblock=0".
					string sql = string.Format( "SELECT * FROM {0} WHERE 1=1", table );
					if ( ( option & Common.CRMOptions.CompanyDataOnly ) != 0 )
					{
						sql += " AND lcompany=1";
					}
					if ( ( option & Common.CRMOptions.MainContactOnly ) != 0 )
					{
						sql += " AND lmaincontact=1";
					}
					if ( ( option & Common.CRMOptions.MailBlock ) != 0 )
					{
						sql += " AND lmailblock=0";
					}

					Tools.DataPumpCOM dataPump = new Tools.DataPumpCOM();
					dataPump.Load( session, sql );
					// FillDataSet names the DataSet table after the pack table, and the query is
					// closed here once filling is done.
					FillDataSet( table, dataPump, ref ds );
					dataPump.CloseQuery();
				}

				// disconnect
				DisconnectSession( session, t, sessionId, ticket.Length == 0 );

				return ds;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Save a document on server
		/// </summary>
		[WebMethod( Description = "Save a document on server " )]
		public bool SaveDocumentContent( string company, string user, string password, string sessionId, string ticket, int applicationId, int datapackId, int recordId, int documentId, int folderId, 
                                         string filename, string title, string description, string keywords, string document )
		{
			// connect
			string t = ticket;
            System.IO.FileStream fs = null;
            byte[] arrDocument = null;
			SessionService.Session session = null;
			DMS.DMSDocument doc = null;
            Tools.DataPumpCOM dataPump = new Tools.DataPumpCOM();
            t = ticket;
            // check for an empty ticket
            try
            {
                // connect
                session = new SessionService.Session();
                // An empty ticket after connecting also counts as failure. The finally block still
                // disconnects, because session is already set.
                if (!ConnectSession(session, ref t, company, user, password, ref sessionId) || t.Length == 0)
                {
                    return false;
                }

                DMS.DMSFolder folder = new DMS.DMSFolderClass();
                folder.Init(session.NativeObject, folderId);
                // An unknown folder id, seen as Id -1 after Init, falls back to folder 1 for both
                // the collection and any new file.
                if ( folder.Id == -1 ) folderId = 1;
                // The content is stored as the UTF-8 bytes of the string parameter.
                arrDocument = System.Text.Encoding.UTF8.GetBytes(document);
                DMS.DMSDocumentCollection docs = new DMS.DMSDocumentCollectionClass();
                docs.Init( session.NativeObject, folderId, (int)(DMS.LockId.READ_LOCK), (int)DMS.DMSDocumentLoadMode.LOAD_CUR_REVISION );

                // save document
                filename = string.Format( "{0}.xml", filename );

				// The default title uses applicationId before it is replaced below, so -1 gives
				// "DMS saved -1".
				if ( title.Length == 0 )
				{
					title = string.Format("DMS saved {0}", applicationId);
                }

                // -1 maps to application 108, the same application GetDocumentContent uses to
                // build its folder path.
                if (applicationId == -1) applicationId = 108;


                // -1 adds a new file with the XML MIME type, a title, description and keywords for
                // the session LCID, and the data pack and record ids. Any other value checks the
                // existing document out and back in with the new content, leaving its metadata as
                // is.
                if (documentId == -1)
                {
                    doc = docs.AddFile( applicationId, filename, "application/xml-talsatia", arrDocument, folderId);
                    doc.set_Title(session.NativeObject.LCID, title);
                    doc.set_Description(session.NativeObject.LCID, description);
                    doc.set_Keywords(session.NativeObject.LCID, keywords);
                    doc.DatapackId = datapackId;
                    doc.RecordId = recordId;
                }
                else
                {
                    // revision number is not supported!
                    doc = docs.GetDocumentById(documentId);
                    doc.Checkout();
                    doc.Checkin(arrDocument, "application/xml-talsatia");
                }
 
                // Nothing is persisted until Save. Exceptions are written to the console and
                // return false.
                docs.Save();
                return true;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Unexpected Exception: " + filename);
                Console.WriteLine(ex.ToString());
                return false;
            }
			finally
			{
				// close file stream
				if ( fs != null )
				{
					fs.Close();
				}

				// disconnect
				if ( session != null )
				{
					DisconnectSession( session, t, sessionId, ticket.Length == 0 );
				}
			}
		}

		/// <summary>
		/// Get a document content
		/// </summary>
		[WebMethod( Description = "Get a XML document content (saved in DMS)" )]
		public string GetDocumentContent( string company, string user, string password, string sessionId, string ticket, int documentId, int revisionId )
		{
			System.IO.StreamReader sr = null;
			string body = "";
			string docPath, originalName = "";
			SessionService.Session session = null;

			// connect
			string t = ticket;
			try
			{
				// connect
				session = new SessionService.Session();
				// A failed connect, an empty ticket or a missing read right returns an empty
				// string, while an exception returns its text as the body.
				bool connected = ConnectSession( session, ref t, company, user, password, ref sessionId );

                if (!connected || t.Length == 0)
                {
                    return "";
                }

                AppService.ApplicationCOM application = new AppService.ApplicationCOM();
                application.Load(session, 108);

                // FIX management
                docPath = session.NativeObject.Company.UploadDirectory + "\\files\\"
                          + application.NativeObject.Template.Directory + "\\" + application.NativeObject.Name;
                 
                    // document object
                    DMS.DMSDocument xmlDoc = new DMS.DMSDocumentClass() ;
			        xmlDoc.Init(session.NativeObject, documentId, (int)DMS.LockId.READ_LOCK);

			        // The stored name of the requested revision is used as the file name inside
			        // that folder.
			        originalName = xmlDoc.get_FileName(revisionId);

			        // document's rights
			        string documentKey = xmlDoc.Rights;
			        // Same rights rule as GetReport: an empty key grants access, otherwise
			        // HasRight with READ_MASK must be positive.
			        if (documentKey.Length > 0)
			        {
			            DMS.DMSRights rightHelper = new DMS.DMSRightsClass();
			            rightHelper.Init( session.NativeObject );
			            if (rightHelper.HasRight( documentKey, session.NativeObject.User, DMS.RightsMask.READ_MASK ) <= 0)
			            {
			                return "";
			            }
			        }

			        // The whole file is read as text; the reader is closed in finally whether or
			        // not reading succeeds.
			        sr = new System.IO.StreamReader( docPath + @"\" + originalName );
                    body = sr.ReadToEnd();
 
            }
            catch ( Exception ex )
            {
				body = string.Format("Unexpected Exception in {0}:\n{1}", originalName, ex.ToString());
			}
			finally
			{
				// close file stream
				if ( sr != null )
				{
					sr.Close();
				}

				// disconnect
				if ( session != null )
				{
					// As in the other methods, the ticket is destroyed only when the caller sent
					// none.
					DisconnectSession( session, t, sessionId, ticket.Length == 0 );
				}
			}

			return body;
		}
	}
}
