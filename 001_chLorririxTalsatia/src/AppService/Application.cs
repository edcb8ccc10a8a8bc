/*
 * Holds an application's data and a list of templates as serializable objects, with subclasses
 * that fill them from native objects of the Up type library. ApplicationCOM has two ways to get
 * its values: it copies a native application that is already loaded as soon as it is constructed,
 * or Load first initialises a new native application through the session and then copies it.
 * TemplateCollectionCOM reads the two root directories from the session's application environment.
 * It then wraps each native template in a TemplateCOM, passes it those directories and appends it
 * to the list that TemplateCollection holds. The base fields keep the copied values, so later
 * changes on the native side show only after another Load.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using ch.Lorririx.Talsatia.SessionService;

namespace ch.Lorririx.Talsatia.AppService
{
	/// <summary>
	/// Zusammenfassung für Application.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(ApplicationCOM))]
	public class Application
	{		
		#region protected members
		protected int id;		
		protected int templateId;
		protected int userId;
		protected int groupId;
		protected int mainFormId;
		protected int navFormId;
		protected int securityMode;
		protected DateTime editDate;
		protected bool appPropsOnSave;
		protected bool canDesign;
		protected bool canUse;
		protected bool appDesignerLoadable;
		protected bool transactionSaving;
		protected string autoViewBitmap;		
		protected string name;
		protected string directory;
		protected string area;
		protected string description;
		protected Hashtable names;
		protected Hashtable descriptions;
		#endregion

		#region constructor
		/// <summary>
		/// Ids start at -1 and the security mode starts at open. groupId, mainFormId and navFormId
		/// keep the default 0, and the strings stay null until they are set or copied from a native
		/// object.
		/// </summary>
		public Application()
		{
			id = -1;
			templateId = -1;
			userId = -1;
			appDesignerLoadable = false;
			securityMode = (int)AppSecurityModeEnums.appSecurityModeOpen;
			canDesign = false;
			canUse = false;
			transactionSaving = false;
		}

		#endregion
		#region public properties
		/// <summary>
		/// The public read/write properties are what XmlSerializer writes and reads. The protected
		/// fields behind them are not serialized directly.
		/// </summary>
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
		public bool AppDesignerLoadable
		{
			get
			{
				return appDesignerLoadable; 
			}
			set 
			{ 
				appDesignerLoadable = value; 
			}
		}
		public bool AppPropsOnSave
		{
			get
			{
				return appPropsOnSave; 
			}
			set 
			{ 
				appPropsOnSave = value; 
			}
		}
		public string AutoViewBitmap
		{
			get
			{
				return autoViewBitmap; 
			}
			set 
			{ 
				autoViewBitmap = value; 
			}
		}
		public string Description
		{
			get
			{
				return description; 
			}
			set 
			{ 
				description = value; 
			}
		}
		public DateTime EditDate
		{
			get
			{
				return editDate; 
			}
			set 
			{ 
				editDate = value; 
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
		public int MainFormId
		{
			get
			{
				return mainFormId; 
			}
			set 
			{ 
				mainFormId = value; 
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
		public int NavFormId
		{
			get
			{
				return navFormId; 
			}
			set 
			{ 
				navFormId = value; 
			}
		}
		public int UserId
		{
			get
			{
				return userId; 
			}
			set 
			{ 
				userId = value; 
			}
		}
		public int SecurityMode
		{
			get
			{
				return securityMode; 
			}
			set 
			{ 
				securityMode = value; 
			}
		}
		public int TemplateId
		{
			get
			{
				return templateId; 
			}
			set 
			{ 
				templateId = value; 
			}
		}
		#endregion
	}
	/// <summary>
	/// The base fields are a snapshot that InternalInit takes of the wrapped native application.
	/// </summary>
	public class ApplicationCOM : Application
	{		
		#region private members
		private UpApplication comApplication;
		#endregion
	
		#region constructor
		/// <summary>
		/// The base defaults (ids of -1) stay in place until Load copies values from the new native
		/// object.
		/// </summary>
		public ApplicationCOM() : base()
		{
			comApplication = new UpApplicationClass();
		}
		/// <summary>
		/// The native object must already be initialised, because InternalInit reads it at once. A
		/// null argument throws here with a NullReferenceException, not later.
		/// </summary>
		public ApplicationCOM(UpApplication comApplication) : base()
		{	
			this.comApplication = comApplication;
			InternalInit();			
		}
		#endregion

		#region public methods
		/// <summary>
		/// Returns false if Init or the copy throws. Base fields that were copied before the throw
		/// keep their new values.
		/// </summary>
		public bool Load(Session session, int applicationId)
		{
			try
			{
				// Load the object
				comApplication.Init(session.NativeObject, applicationId);
				// Write the properties to base members
				InternalInit();
				// If the object is valid return true
				return (comApplication != null);
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion

		#region private methods
		private void InternalInit()
		{
			// For the base class
			id = comApplication.Id;
			// Throws if the native application has no template object. Load turns that into false.
			templateId = comApplication.Template.Id;
			userId = comApplication.UserId;
			groupId = comApplication.GroupId;
			mainFormId = comApplication.MainFormId;
			navFormId = comApplication.NavFormId;
			securityMode = comApplication.SecurityMode;
			// The native flags are numbers and any positive value counts as true. So 1 and 2 give
			// true, and 0 or -1 give false.
			appDesignerLoadable = (comApplication.AdLoad > 0);
			appPropsOnSave = (comApplication.AppPropsOnSave > 0);
			autoViewBitmap = comApplication.AutoViewBitmap;
			name = comApplication.Name;
			description = comApplication.Description;
			editDate = comApplication.EditDate;
		}
		#endregion
		
		#region public properties
		/// <summary>
		/// Keeps the native object out of the XML, so only the copied values are serialized.
		/// </summary>
		[XmlIgnore]
		public UpApplication NativeObject
		{
			get { return comApplication; }
		}
		#endregion
	}
	/// <summary>
	/// XmlSerializer uses Count, the int indexer and Add to write and read the items of this
	/// ICollection.
	/// </summary>
	[Serializable]
	[XmlRoot("TemplateCollection")] 
	public class TemplateCollection : IEnumerator, ICollection 
	{
		#region protected members
		[XmlElement(Type = typeof(Template))]
		protected ArrayList templates;

		#endregion

		#region private members
		private int index;
		#endregion
		
		#region constructor
		public TemplateCollection() 
		{ 
			templates = new ArrayList(); 
			index = -1;
		}
		public TemplateCollection(ArrayList templates) 
		{
			this.templates = templates;
			index = -1;
		}
		#endregion

		#region public methods
		public int Count
		{ 
			get { return templates.Count; } 
		}

		/// <summary>
		/// The getter checks the range and throws IndexOutOfRangeException. The setter does not
		/// check, so a bad index raises ArrayList's ArgumentOutOfRangeException instead.
		/// </summary>
		public Template this[int index]
		{
			get
			{ 
				if((index >= 0) && (index < templates.Count))
					return (Template) templates[index]; 
				else
				{
					string msg = string.Format("TemplateCollection.this[{0}]: Index must be in the range from 0 to {1}",index,templates.Count);
					throw new IndexOutOfRangeException(msg);
				}
			}
			set
			{
				templates[index] = value;
			}
		}

		public void Add(Template template)
		{ 
			templates.Add(template); 
		}

		public void Remove(Template template)
		{ 
			templates.Remove(template); 
		}

		#region IEnumerator members
		/// <summary>
		/// The collection is also its own cursor. This method hands out a new instance over the
		/// same ArrayList with its index at -1, so each foreach gets an independent cursor.
		/// </summary>
		public IEnumerator GetEnumerator()
		{ 
			return new TemplateCollection(templates);
		}
	
		public object Current
		{ 
			// Only valid after MoveNext has returned true. At index -1 or at Count, the ArrayList
			// access throws.
			get { return templates[index]; }
		}

		public bool MoveNext()
		{ 
			index++;
			{
				return ( index < templates.Count );
			}
		}

		public void Reset()
		{
			index = -1;
		}
		#endregion

		/// <summary>
		/// Returns the live list, not a copy, so changes made through it show in the collection and
		/// the other way round.
		/// </summary>
		public ArrayList GetArrayList()
		{
			return templates;
		}

	#region ICollection members
		public object SyncRoot
		{ 
			get { return this; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public void CopyTo(Array designation, int index)
		{
			templates.CopyTo(designation,index);
		}	
	#endregion
	#endregion
	}

	public class TemplateCollectionCOM : TemplateCollection
	{
		#region private members
		private UpTemplateCollection comTemplateCollection;
		#endregion
		
		#region constructor
		public TemplateCollectionCOM() : base()
		{ 
			comTemplateCollection = new UpTemplateCollectionClass();
		}
		#endregion

		#region public methods
		/// <summary>
		/// Templates are appended, so a second Load on the same instance adds them again. No
		/// templates gives false, the same as a failure.
		/// </summary>
		public bool Load(Session session)
		{
			try
			{
				string appRootDir = "";
				string templateRootDir = "";
				UpAppEnvironment appEnv = new UpAppEnvironmentClass();
				appEnv.Init(session.NativeObject);
				if (appEnv != null)
				{
					// A failure while reading the root directories is swallowed. The templates
					// then still load, with the directory strings left empty.
					try
					{
						appRootDir = appEnv.AppRootDirectory;
						templateRootDir = appEnv.TemplateRootDirectory;
					}
					catch (Exception) { }
				}
				// Load the object
				comTemplateCollection.Init(session.NativeObject);
				int count = comTemplateCollection.Count;
				for(int i=0;i < count;i++)
				{
					// If a later template throws, the templates added before it stay in the list
					// even though Load returns false.
					UpTemplate comTemplate = (UpTemplate)comTemplateCollection.get_Template(i);
					TemplateCOM template = new TemplateCOM(comTemplate);
					template.SetRootDirectories(appRootDir, templateRootDir);
					templates.Add(template);
				}
				return ((comTemplateCollection != null) && (templates.Count > 0));
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion

		#region private methods
		#endregion

		#region public properties
		public UpTemplateCollection NativeObject
		{ 
			get { return comTemplateCollection; }
		}
		#endregion
	}
}
