/*
 * Holds the settings of one installation template, the pattern that each sub-application instance
 * is based on, as serializable fields, and builds two full paths by joining a root directory with
 * the template's directory. The subclass fills the fields from a native template object. It either
 * reads one that is passed in at once or initializes a new one from a session in Load, which then
 * also reads both root directories from a native application environment. Until Load or
 * SetRootDirectories runs, the root fields are unset.
 */
using System;
using System.Xml.Serialization;

using ch.Lorririx.Talsatia.SessionService;

namespace ch.Lorririx.Talsatia.AppService
{
	/// <summary>
	/// Dient der Manipulation von Template-Objekten der Applikationsinstallation.
	/// Die Template-Objekte repräsentieren innerhalb der Installation die Schablone,
	/// die Grundlage jeder Instanz einer Unterapplikation sind.
	/// </summary>
	[Serializable()]
	[XmlInclude(typeof(TemplateCOM))]
	public class Template
	{
		protected int id;
		protected int groupId;
		protected int symbol;
		protected int mainForm;
		protected string name;
		protected string groupName;
		protected string directory;
		protected string globalFile;
		protected string createTable;
		protected string autoViewBitmap;

		protected string applicationRootDir;
		protected string templateRootDir;

		public Template()
		{
			// Stays -1 until a value is set or read from a native template.
			id = -1;
			symbol = 0;
		}

		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		public int GroupId
		{
			get
			{
				return groupId;
			}
			set
			{
				groupId = value;
			}
		}
		public int Symbol
		{
			get
			{
				return symbol;
			}
			set
			{
				symbol = value;
			}
		}
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		public string GroupName
		{
			get
			{
				return groupName;
			}
			set
			{
				groupName = value;
			}
		}
		public string Directory
		{
			get
			{
				return directory;
			}
			set
			{
				directory = value;
			}
		}
		public string GlobalFile
		{
			get
			{
				return globalFile;
			}
			set
			{
				globalFile = value;
			}
		}
		public string CreateTable
		{
			get
			{
				return createTable;
			}
			set
			{
				createTable = value;
			}
		}

		/// <summary>
		/// Uses the application root, while FullPath uses the template root, so both need the roots
		/// set first.
		/// </summary>
		public string AppFullPath
		{
			get
			{
				return ServerDirectory.ConcatPath (applicationRootDir, directory);
			}
		}

		public string FullPath
		{
			get
			{
				return ServerDirectory.ConcatPath (templateRootDir, directory);
			}
		}

		public string ApplicationRootDirectory
		{
			get
			{
				return applicationRootDir;
			}
			set
			{
				applicationRootDir = value;
			}
		}

		public string TemplateRootDirectory
		{
			get
			{
				return templateRootDir;
			}
			set
			{
				templateRootDir = value;
			}
		}
	}

	public class TemplateCOM : Template
	{
		UpTemplate comTemplate;

		public TemplateCOM ()
			:base()
		{
			comTemplate = new UpTemplateClass ();
		}

		/// <summary>
		/// Reads all fields from the given object at once but leaves the roots unset, so call
		/// SetRootDirectories(string, string) before using the path properties.
		/// </summary>
		public TemplateCOM(UpTemplate comTemplate)
		{
			this.comTemplate = comTemplate;
			InternalInit ();
		}

		/// <summary>
		/// Init must come before InternalInit, because the fields are copied from the native object
		/// only after it is initialized; any exception in these steps gives false.
		/// </summary>
		public bool Load (Session session, int templateId)
		{
			try
			{
				comTemplate.Init (session.NativeObject, templateId);
				InternalInit ();
				SetRootDirectories (session);
				return comTemplate != null;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Overwrites the current field values with those of the native template.
		/// </summary>
		private void InternalInit ()
		{
			id = comTemplate.Id;
			groupId = comTemplate.GroupId;
			symbol = comTemplate.Symbol;
			name = comTemplate.Name;
			groupName = comTemplate.GroupName;
			directory = comTemplate.Directory;
			globalFile = comTemplate.GlobalFile;
			createTable = comTemplate.CreateTable;
		}
		
		/// <summary>
		/// A new native environment is created and initialized with the session's connection on
		/// each call.
		/// </summary>
		private void SetRootDirectories (Session session)
		{
			UpAppEnvironment environment = new UpAppEnvironmentClass ();
			environment.Init (session.NativeObject);
			if (environment != null)
			{
				applicationRootDir = environment.AppRootDirectory;
				templateRootDir = environment.TemplateRootDirectory;
			}
		}

		/// <summary>
		/// Sets the roots without a session, for example after building from an existing native
		/// template.
		/// </summary>
		public void SetRootDirectories (string applicationRootDir, string templateRootDir)
		{
			this.applicationRootDir = applicationRootDir;
			this.templateRootDir = templateRootDir;
		}

		/// <summary>
		/// Keeps the native object out of XML serialization.
		/// </summary>
		[XmlIgnore()]
		public UpTemplate NativeObject
		{
			get
			{
				return comTemplate;
			}
		}
	}
}
