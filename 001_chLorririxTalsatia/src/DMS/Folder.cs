/*
 * Represents document folders as serializable objects and loads a folder tree from the native DMS
 * library. FolderCOM copies one native folder into the base fields, passing the language id -1
 * when it reads the name and the description. FolderCollectionCOM initialises the native
 * collection through the session and asks it for the tree as an array. It then wraps each element
 * in a FolderCOM and appends it. Rights, approval, approval type and the deleted flag are left out
 * of the XML, so a serialized folder carries id, color, parent, sort key, name and description.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Data;
using System.Collections;
using ch.Lorririx.Talsatia.SessionService;

namespace ch.Lorririx.Talsatia.DMS
{	
	/// <summary>
	/// Zusammenfassung für Folder.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(FolderCOM))]
	public class Folder
	{		
		#region protected members
		protected int id;		
		protected int color;
		protected int parentId;
		protected int sortKey;
		protected int approvalType;
		protected bool deleted;
		protected string name;
		protected string description;
		protected string rights;
		protected string approval;
		/// <summary>
		/// The language id passed to the native name and description getters. It is kept out of the
		/// XML, and FolderCOM sets it to -1 before copying.
		/// </summary>
		[XmlIgnore] protected int sessionLCID;
		#endregion

		#region constructor
		/// <summary>
		/// Only id starts at -1. parentId, color and the other numbers start at 0.
		/// </summary>
		public Folder()
		{
			id = -1;
		}
		#endregion

		#region public properties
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
		public int Color
		{
			get
			{
				return color; 
			}
			set 
			{ 
				color = value; 
			}
		}
		public int ParentId
		{
			get
			{
				return parentId; 
			}
			set 
			{ 
				parentId = value; 
			}
		}
		public int Sortkey
		{
			get
			{
				return sortKey; 
			}
			set 
			{ 
				sortKey = value; 
			}
		}
		[XmlIgnore]public int ApprovalType
		{
			get
			{
				return approvalType; 
			}
			set 
			{ 
				approvalType = value; 
			}
		}
		[XmlIgnore]public bool Deleted
		{
			get
			{
				return deleted; 
			}
			set 
			{ 
				deleted = value; 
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
		[XmlIgnore]public string Rights
		{
			get
			{
				return rights; 
			}
			set 
			{ 
				rights = value; 
			}
		}
		[XmlIgnore]public string Approval
		{
			get
			{
				return approval; 
			}
			set 
			{ 
				approval = value; 
			}
		}
		#endregion
	}
	public class FolderCOM : Folder
	{		
		#region private members
		private DMSFolder comFolder;
		#endregion
	
		#region constructor
		public FolderCOM() : base()
		{
			comFolder = new DMSFolderClass();
			sessionLCID = -1;
		}
		/// <summary>
		/// sessionLCID must be set before InternalInit, which reads it for the localised name and
		/// description. The native folder must already be loaded.
		/// </summary>
		public FolderCOM(DMSFolder comFolder) : base()
		{	
			this.comFolder = comFolder;
			sessionLCID = -1;
			InternalInit();			
		}
		#endregion

		#region public methods
		/// <summary>
		/// Returns false if Init or the copy throws. Fields copied before the throw keep their new
		/// values.
		/// </summary>
		public bool Load(Session session, int folderId)
		{
			try
			{
				// Load the object
				comFolder.Init(session.NativeObject, folderId);
				// Write the properties to base members
				InternalInit();
				// If the object is valid return true
				return (comFolder != null);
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
			id = comFolder.Id;
			parentId = comFolder.ParentId;
			color = comFolder.Color;
			sortKey = comFolder.Sortkey;
			// Only exactly 1 means deleted. Other values such as 2 or -1 give false.
			deleted = (comFolder.Deleted == 1);
			approvalType = comFolder.ApprovalType;
			// Both localised getters take the language id, which here is the -1 set by the
			// constructor.
			name = comFolder.get_Name(sessionLCID);
			description = comFolder.get_Description(sessionLCID);
			rights = comFolder.Rights;
			approval = comFolder.Approval;
		}
		#endregion
		
		#region public properties
		[XmlIgnore]
		public DMSFolder NativeObject
		{ 
			get { return comFolder; }
		}
		#endregion
	}

	/// <summary>
	/// XmlSerializer uses Count, the int indexer and Add to write and read the folders of this
	/// ICollection.
	/// </summary>
	[Serializable]
	[XmlRoot("FolderCollection")] 
	public class FolderCollection : IEnumerator, ICollection 
	{
		#region protected members
		[XmlElement(Type = typeof(Folder))]
		protected ArrayList folders;

		#endregion

		#region private members
		private int index;
		#endregion
		
		#region constructor
		public FolderCollection() 
		{ 
			folders = new ArrayList(); 
			index = -1;
		}
		public FolderCollection(ArrayList folders) 
		{
			this.folders = folders;
			index = -1;
		}
		#endregion

		#region public methods
		public int Count
		{ 
			get { return folders.Count; } 
		}

		public Folder this[int index]
		{
			get
			{ 
				if((index >= 0) && (index < folders.Count))
					return (Folder) folders[index]; 
				else
				{
					string msg = string.Format("FolderCollection.this[{0}]: Index must be in the range from 0 to {1}",index,folders.Count);
					throw new IndexOutOfRangeException(msg);
				}
			}
			set
			{
				folders[index] = value;
			}
		}

		public void Add(Folder folder)
		{ 
			folders.Add(folder); 
		}

		public void Remove(Folder folder)
		{ 
			folders.Remove(folder); 
		}

		#region IEnumerator members
		/// <summary>
		/// Each call returns a fresh cursor at -1 over the same list, so foreach loops do not
		/// disturb each other.
		/// </summary>
		public IEnumerator GetEnumerator()
		{ 
			return new FolderCollection(folders);
		}
	
		public object Current
		{ 
			get { return folders[index]; }
		}

		public bool MoveNext()
		{ 
			index++;
			{
				return ( index < folders.Count );
			}
		}

		public void Reset()
		{
			index = -1;
		}
		#endregion

		public ArrayList GetArrayList()
		{
			return folders;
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
			folders.CopyTo(designation,index);
		}	
	#endregion
	#endregion
	}
	public class FolderCollectionCOM : FolderCollection
	{
		#region private members
		private DMSFolderCollection comDMSFolderCollection;
		#endregion
		
		#region constructor
		public FolderCollectionCOM() : base()
		{ 
			comDMSFolderCollection = new DMSFolderCollectionClass();
		}
	#endregion
		
		#region public methods
		public bool Load(Session session)
		{
			try
			{
				comDMSFolderCollection.Init(session.NativeObject, 1 , 1);
				// The tree comes back as an untyped array, and each element is cast to DMSFolder.
				// An element of another type throws InvalidCastException, and Load then returns
				// false.
				Array folderArray = (Array)comDMSFolderCollection.GetTree(0, TreeMode.DMSTreeProperties );
				// Uses the array's own bounds, because an array returned from a COM call may not
				// start at 0.
				for(int index = folderArray.GetLowerBound(0); index <= folderArray.GetUpperBound(0); index++)
				{
					DMSFolder comFolder  = (DMSFolder) folderArray.GetValue(index);
					Folder folder = new FolderCOM(comFolder);
					folders.Add(folder);
				}
				// An empty tree is reported as false, the same as a failure. Folders from an
				// earlier Load stay in the list, so loading twice gives duplicates.
				return ((comDMSFolderCollection != null) && (folders.Count > 0));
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
		public DMSFolderCollection NativeObject
		{ 
			get { return comDMSFolderCollection; }
		}
		#endregion
	}
}
