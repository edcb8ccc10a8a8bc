/*
 * Describes a data pack, its table names and its links to an application and a parent data pack,
 * as a serializable object. A subclass fills it from a native UpDataPack. DataPackCOM either
 * copies a loaded native object when it is constructed, or initialises a new one by id in Load and
 * then copies it. Only the copied values are serialized; the native object is kept out of the XML.
 */
using System;
using System.Xml.Serialization;
using ch.Lorririx.Talsatia.SessionService;

namespace ch.Lorririx.Talsatia.AppService
{	
	/// <summary>
	/// Zusammenfassung für DataPack.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(DataPackCOM))]
	public class DataPack
	{		
		#region protected members
		protected int id;		
		protected int applicationId;
		protected int parentDataPackId;
		protected int internalId;
		protected int searchTargetId;
		protected int recordRightsMask;
		protected string name;
		protected string table;
		protected string multilanguageTable;
		protected string createTable;
		protected bool canDesign;
		#endregion

		#region constructor
		/// <summary>
		/// id and parentDataPackId start at -1. applicationId and the other numbers start at 0
		/// until a native object is copied.
		/// </summary>
		public DataPack()
		{
			id = -1;
			parentDataPackId = -1;
			canDesign = false;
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
		public int ApplicationId
		{
			get
			{
				return applicationId; 
			}
			set 
			{ 
				applicationId = value; 
			}
		}
		public int ParentDataPackId
		{
			get
			{
				return parentDataPackId; 
			}
			set 
			{ 
				parentDataPackId = value; 
			}
		}
		public int InternalId
		{
			get
			{
				return internalId; 
			}
			set 
			{ 
				internalId = value; 
			}
		}
		public int SearchTargetId
		{
			get
			{
				return searchTargetId; 
			}
			set 
			{ 
				searchTargetId = value; 
			}
		}
		public int RecordRightsMask
		{
			get
			{
				return recordRightsMask; 
			}
			set 
			{ 
				recordRightsMask = value; 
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
		public string Table
		{
			get
			{
				return table; 
			}
			set 
			{ 
				table = value; 
			}
		}
		public string MLTable
		{
			get
			{
				return multilanguageTable; 
			}
			set 
			{ 
				multilanguageTable = value; 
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
		#endregion
	}

	public class DataPackCOM : DataPack
	{		
		#region private members
		private UpDataPack comDataPack;
		#endregion
	
		#region constructor
		public DataPackCOM() : base()
		{
			comDataPack = new UpDataPackClass();
		}
		/// <summary>
		/// Copies at once, so the native data pack must already be loaded.
		/// </summary>
		public DataPackCOM(UpDataPack comDataPack) : base()
		{	
			this.comDataPack = comDataPack;
			InternalInit();			
		}
		#endregion

		#region public methods
		/// <summary>
		/// Returns false if Init or the copy throws. The base fields then hold whatever was copied
		/// before the throw.
		/// </summary>
		public bool Load(Session session, int dataPackId)
		{
			try
			{
				// Load the object
				comDataPack.Init(session.NativeObject, dataPackId);
				// Write the properties to base members
				InternalInit();
				// If the object is valid return true
				return (comDataPack != null);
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
			id = comDataPack.Id;
			internalId = comDataPack.InternalId;
			recordRightsMask = comDataPack.RecordRightsMask;
			searchTargetId = comDataPack.SearchTargetId;
			name = comDataPack.Name;
			table = comDataPack.Table;
			// The multilanguage table name goes into the field behind MLTable.
			multilanguageTable = comDataPack.MLTable;
			createTable = comDataPack.CreateTable;
			// Application and parent are optional on the native side. When one is missing, its id
			// is 0 for applicationId, -1 for parentDataPackId.
			applicationId = (comDataPack.Application != null) ? comDataPack.Application.Id : 0;
			parentDataPackId = (comDataPack.ParentDataPack != null) ? comDataPack.ParentDataPack.Id : -1;
		}
		#endregion
		
		#region public properties
		[XmlIgnore]
		public UpDataPack NativeObject
		{ 
			get { return comDataPack; }
		}
		#endregion
	}
}
