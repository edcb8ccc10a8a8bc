using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Configuration.Install;
using System.ComponentModel;
using System.Reflection;
using System.IO;
using System.DirectoryServices;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace IWISetupHelper
{
    /// <summary>
    /// UpdateManifest is a custom action distributed within IWISetupHelper
    /// </summary>
    [RunInstaller(true)]
    public class UpdateManifest : System.Configuration.Install.Installer
    {
        #region Global Variables

        private ServerDocument _Document;
        private AppManifestWrapper _Manifest;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructors

        public UpdateManifest()
        {
            InitializeComponent();
        }

        #endregion

        #region Setup Interface Implementation

        /// <summary>
        /// Creates the virtual directories and calls the Installer base class Commit() method.
        /// </summary>
        /// <param name="savedState"></param>
        public override void Commit(IDictionary savedState)
        {

            try
            {
                //get the vdir info
                IISManager manager = new IISManager();
                string targetDir;
                string orgDir;
                string sourcePath;
                string targetPath;
                string[] dirs;
                string orgID;

                //set from passed param
                if (this.Context != null)
                {
                    targetDir = this.Context.Parameters["targetDir"];
                }
                else
                {
                    // This default is used only when the installer supplies no Context.
                    targetDir = @"c:\talsatia\";
                }

                // A trailing backslash is needed so that "webservices", "org" and "orgtempl"
                // concatenate into valid subpaths. For example, "c:\app" becomes
                // "c:\app\webservices".
                if (!targetDir.EndsWith(@"\"))
                {
                    targetDir += @"\";
                }

                // Set directory and vdir name 
                //
                manager.PhysicalPath = targetDir + @"webservices";
                manager.VDirName = "IWS";
                manager.CreateVDir();

                // Each subfolder of "<targetDir>org" is treated as one organisation. If there are
                // none, the loop does nothing and only IWS is created.
                dirs = Directory.GetDirectories(targetDir + @"org");
                foreach (string dir in dirs)
                {
                    orgDir = dir;
                    // orgDir needs the backslash so "{0}reports" becomes "...\org1\reports" rather
                    // than "...\org1reports".
                    if (!orgDir.EndsWith(@"\"))
                    {
                        orgDir += @"\";
                    }
                    
                    // Copy Report Directory from OrgTempl and set Report Writer vdir
                    sourcePath = string.Format(@"{0}orgtempl\reports", targetDir);
                    targetPath = string.Format(@"{0}reports", orgDir);

                    // Every organisation gets a copy of the same template reports folder from
                    // "<targetDir>orgtempl\reports".
                    xDirectory.Copy(sourcePath, targetPath);

                    // Directory.GetDirectories returns names without a trailing backslash, so this
                    // takes the last segment. For example, "c:\talsatia\org\org1" gives "org1",
                    // and the vdir is named "org1Rep".
                    orgID = dir.Substring(dir.LastIndexOf(@"\") + 1);
                    // The report vdir points at the organisation's copied folder, not at the
                    // template.
                    manager.PhysicalPath = targetPath;
                    manager.VDirName = string.Format("{0}Rep", orgID);
                    manager.CreateVDir();
                }

                // This is reached only if listing, copying and substring steps all succeed.
                // CreateVDir failures don't throw, so they don't prevent it.
                base.Commit(savedState);
            }
            catch (Exception e)
            {
                // Any exception is written to the console and passed on, so the installer sees
                // Commit fail.
                string message = string.Format("Error in Setup! {0}, {1}", e.Source, e.Message);

                Console.WriteLine(message);
                throw new InstallException(message, e);
            }
        }

        /// <summary>
        /// Removes the web service and report writer virtual directories
        /// </summary>
        /// <param name="savedState"></param>
        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = "Dispose will be called by parent class.")]
        public override void Uninstall(IDictionary savedState)
        {
            string orgID;
            string targetDir;

            try
            {
                // Delete iws vdir
                //
                IISManager manager = new IISManager();

                // IWS is removed first and on its own, so it goes even if the registry lookup
                // below fails.
                manager.VDirName = "IWS";
                manager.DeleteVDir();

                // get the vdir info
                //
                Microsoft.Win32.RegistryKey localKey = Microsoft.Win32.Registry.LocalMachine;
                localKey = localKey.OpenSubKey(@"SOFTWARE\CydaLix\Intrazone\1.00");
                // If the key or value is missing, this throws and the catch below takes over. The
                // org vdirs and base.Uninstall are then skipped, but the IWS vdir is already gone.
                targetDir = localKey.GetValue("CompaniesRootDir").ToString();
                localKey.Close();

                // get directories belonging to orgs
                //
                string[] dirs = Directory.GetDirectories(targetDir);

                // delete all reportwriter vdirs
                //
                foreach (string dir in dirs)
                {
                    // The name must be built exactly as in Commit ("{orgID}Rep"), or the report
                    // vdirs created on install will not be found here.
                    orgID = dir.Substring(dir.LastIndexOf(@"\") + 1);

                    manager.VDirName = string.Format("{0}Rep", orgID);
                    manager.DeleteVDir();
                }

                base.Uninstall(savedState);
            }
            catch (Exception e)
            {
                // Unlike in Commit, errors are swallowed, so uninstall always completes from the
                // installer's view.
                string message = string.Format("Error in Setup! {0}, {1}", e.Source, e.Message);

                Console.WriteLine(message);
            }
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }

    /// <summary>
    /// IISManager is used by this assembly to create, delete IIS directories for Intrazone
    /// </summary>
    class IISManager
    {
        #region Types
        public enum VDirType { FTP_DIR, WEB_IIS_DIR };
        #endregion

        #region Global Variables
        private VDirType _DirectoryType;
        private String _PhysicalPath;
        private String _VDirName;
        private String _ServerName;
        private String _Error;
        #endregion

        public IISManager()
        {
            // Defaults are a web (W3SVC) vdir on the local machine. Site 1 is fixed in the ADSI
            // paths below.
            _DirectoryType = VDirType.WEB_IIS_DIR;
            _ServerName = "localhost";
        }

        #region Properties
        public VDirType DirectoryType
        {
            get { return _DirectoryType; }
            set { _DirectoryType = value; }
        }

        public String PhysicalPath
        {
            get { return _PhysicalPath; }
            set { _PhysicalPath = value; }
        }

        public String VDirName
        {
            get { return _VDirName; }
            set { _VDirName = value; }
        }

        public String Error
        {
            get { return _Error; }
        }

        public String ServerName
        {
            get { return _ServerName; }
            set { _ServerName = value; }
        }
        #endregion

        /// <summary>
        /// Creates a new virtual directory under web or ftp
        /// </summary>
        /// <returns>Boolean, True = Success, False = Failure</returns>
        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = "Caller is responsible for dispose.")]
        public bool CreateVDir()
        {
            try
            {
                DirectoryEntry rootVDir;

                // Check if IIS (Web) or FTP service
                if (_DirectoryType == VDirType.WEB_IIS_DIR)
                {
                    rootVDir = new DirectoryEntry("IIS://" + _ServerName + "/W3SVC/1/Root");
                }
                else
                {
                    rootVDir = new DirectoryEntry("IIS://" + _ServerName + "/MSFTPSVC/1/Root");
                }

                // Add the virtual directory
                DirectoryEntries vdirs = rootVDir.Children;
                // The new child takes the schema class of the Root entry it is added under, so web
                // and FTP each get their own vdir class.
                DirectoryEntry vdirChild = vdirs.Add(_VDirName, rootVDir.SchemaClassName);

                // This first commit creates the node in the IIS metabase. The path and app
                // properties below are stored only by the second commit.
                vdirChild.CommitChanges();

                // Create folder if it doesn't exist
                if (!Directory.Exists(_PhysicalPath))
                {
                    // The folder is created before Path points at it, so IIS always refers to an
                    // existing directory.
                    Directory.CreateDirectory(_PhysicalPath);
                }

                // Set the physical directory
                vdirChild.Properties["Path"].Value = _PhysicalPath;

                // Set default properties
                vdirChild.Properties["AccessRead"][0] = true;

                // This IIS defaults are not likely to be 
                // the same for FTP - handle setting in FTP case
                if (_DirectoryType == VDirType.WEB_IIS_DIR)
                {
                    // This makes the vdir an IIS application. The true argument asks for it to run
                    // in process. It is done only for the web service.
                    vdirChild.Invoke("AppCreate", new object[] { true });
                    vdirChild.Properties["AppFriendlyName"][0] = _VDirName;
                }

                vdirChild.CommitChanges();

                // The same manager is reused for several vdirs, so Error is reset on success so it
                // doesn't keep an earlier call's message.
                _Error = "";

                return true;
            }
            catch (Exception ex)
            {
                // Failures are reported only through the return value and Error; no exception
                // leaves this method.
                _Error = ex.Message;

                return false;
            }
        }

        /// <summary>
        /// Deletes virtual directory under web or ftp 
        /// </summary>
        /// <returns>Boolean, True = Success, False = Failure</returns>
        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:DisposeObjectsBeforeLosingScope",
            Justification = "Caller is responsible for dispose.")]
        public bool DeleteVDir()
        {
            try
            {
                DirectoryEntry rootVDir;

                //check what type we use
                if (_DirectoryType == VDirType.WEB_IIS_DIR)
                {
                    rootVDir = new DirectoryEntry("IIS://" + _ServerName + "/W3SVC/1/Root");
                }
                else
                {
                    rootVDir = new DirectoryEntry("IIS://" + _ServerName + "/MSFTPSVC/1/Root");
                }

                //remove the vdir
                DirectoryEntries vdirs = rootVDir.Children;

                // Find throws when no vdir of that name exists. DeleteVDir catches it and returns
                // false, so the loop goes on to the next organisation.
                vdirs.Remove(vdirs.Find(_VDirName, rootVDir.SchemaClassName));
                // The removal is committed on the parent Root entry, not on the removed child.
                rootVDir.CommitChanges();

                _Error = "";

                return true;
            }
            catch (Exception ex)
            {
                _Error = ex.Message;

                return false;
            }
        }
    }

    /// <summary>
    /// AppManifestWrapper: Wrapper classes used to expose manifest properties
    /// </summary>
    class AppManifestWrapper
    {
        private AppManifest manifest;

        internal AppManifestWrapper(ServerDocument document)
        {
            this.manifest = document.AppManifest;
        }

        public string ApplicationManifestName
        {
            get
            {
                return this.manifest.Identity.Name;
            }
            set
            {
                this.manifest.Identity.Name = value;
            }
        }

        public string ApplicationManifestVersion
        {
            get
            {
                return this.manifest.Identity.Version.ToString();
            }
            set
            {
                this.manifest.Identity.Version = FourPartVersion.Parse(value);
            }
        }

        public string DeploymentManifestName
        {
            get
            {
                return this.manifest.DeployManifestPath;
            }
            set
            {
                this.manifest.DeployManifestPath = value;
            }
        }

        public string AssemblyName
        {
            get
            {
                return this.manifest.Dependency.AssemblyIdentity.Name;
            }
            set
            {
                this.manifest.Dependency.AssemblyIdentity.Name = value;
            }
        }

        public string AssemblyVersion
        {
            get
            {
                return this.manifest.Dependency.AssemblyIdentity.Version.ToString();
            }
            set
            {
                this.manifest.Dependency.AssemblyIdentity.Version = FourPartVersion.Parse(value);
            }
        }

        public string AssemblyPath
        {
            get
            {
                return this.manifest.Dependency.AssemblyPath;
            }
            set
            {
                this.manifest.Dependency.AssemblyPath = value;
            }
        }

        public string PublicKeyToken
        {
            get
            {
                return this.manifest.Dependency.AssemblyIdentity.PublicKeyToken;
            }
            set
            {
                this.manifest.Dependency.AssemblyIdentity.PublicKeyToken = value;
            }
        }

        public string[] EntryPoints
        {
            get
            {
                // The array is sized from the current entry point count, so an empty manifest
                // gives an empty array.
                string[] entryPointClassNames = new string[this.manifest.EntryPoints.Count];
                for (int i = 0; i < this.manifest.EntryPoints.Count; i++)
                {
                    entryPointClassNames[i] = this.manifest.EntryPoints[i].ClassName;
                }

                return entryPointClassNames;
            }
            set
            {
                this.manifest.EntryPoints.Capacity = value.Length;
                for (int i = 0; i < value.Length; i++)
                {
                    this.manifest.EntryPoints[i].ClassName = value[i];
                }
            }
        }
    }
}
