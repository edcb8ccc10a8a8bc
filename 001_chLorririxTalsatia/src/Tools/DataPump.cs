/*
 * Reads records and runs statements through a native UpDataPump. DataPumpCOM opens either a free
 * query or a form's table. The caller then moves the cursor and reads values by field name, or
 * reads field names by position, until IsEOF. The DataPump base class only stores ids and names
 * and returns fixed values: -1 for moves, true for IsEOF and IsBOF, and 0 fields. DataPumpCOM
 * hides these members with non-virtual ones of its own, so calls made through a DataPump reference
 * get the fixed values.
 */
using System;
using System.Xml.Serialization;
using ch.Lorririx.Talsatia.SessionService;
using ch.Lorririx.Talsatia.Client ;

namespace ch.Lorririx.Talsatia.Tools
{
	/// <summary>
	/// Zusammenfassung für DataPump.
	/// </summary>
	public class DataPump 
	{		
		#region protected members
		protected int applicationId;
		protected int dataPackId;
		protected int id;
		protected int multilanguageDataPackId;
		protected string table;
		protected string multilanguageTable;
		protected string query;
		#endregion

		#region constructor
		public DataPump()
		{
		}
		#endregion

		#region public methods
		public int MoveFirst() { return -1; }
		public int MoveLast() { return -1; }
		public int MoveNext() { return -1; }
		public int MovePrevious() { return -1; }
		public void MoveTo(int id) 
		{
			this.id = id;
		}
		public bool IsEOF
		{
			get
			{
				return true; 
			}
		}
		public bool IsBOF
		{
			get
			{
				return true; 
			}
		}
		/// <summary>
		/// Returns table when it is not the empty string, otherwise the query text. After the query
		/// Load this gives the query, and after the form Load it gives the native table name.
		/// Before any Load, table is null, which is also not "", so null is returned.
		/// </summary>
		public string Table
		{
			get
			{
				if (table != "") { return table; }
				return query;
			}
		}
		public string FieldName(int field) { return ""; }
		public int FieldCount
		{
			get
			{
				return 0; 
			}
		}
		#endregion
	}
	public class DataPumpCOM : DataPump
	{		
		#region private members
		private UpDataPump comDataPump;
		#endregion
	
		#region constructor
		public DataPumpCOM() : base()
		{
			comDataPump = new UpDataPumpClass();
		}
		#endregion

		#region public methods
		/// <summary>
		/// Opens the records of a free query and sets table to the empty string, so Table reports
		/// the query. Any exception returns false and leaves table and query unchanged.
		/// </summary>
		public bool Load(Session session, string query)
		{
			try
			{
				// Load the object
				comDataPump.QueryInit(session.NativeObject, query);
				table = "";
				this.query = query;
				return (comDataPump != null);
			}
			catch (Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// Opens the records of the form's table, and table is set to that table's name. Any exception
		/// returns false and leaves table and query unchanged.
		/// </summary>
		public bool Load(Session session, int formId)
		{
			try
			{
				// Load the object
				comDataPump.Init(session.NativeObject, formId);
				table = comDataPump.Table;
				query = "";
				return (comDataPump != null);
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion

		#region public properties
		public UpDataPump NativeObject
		{ 
			get { return comDataPump; }
		}
		#endregion

		#region Cursor-Methods
		public int MoveFirst() 
		{ 
			return comDataPump.MoveFirst ();
		}
		public int MoveLast() 
		{ 
			return comDataPump.MoveLast ();
		}
		public int MoveNext() 
		{ 
			return comDataPump.MoveNext ();
		}
		public int MovePrevious() 
		{ 
			return comDataPump.MovePrevious ();
		}
		/// <summary>
		/// The id is stored before the native move, so it is kept even if the move throws.
		/// </summary>
		public void MoveTo(int id) 
		{
			this.id = id;
			comDataPump.MoveTo(id);
		}
		public bool IsEOF
		{
			get
			{
				return comDataPump.IsEOF; 
			}
		}
		public bool IsBOF
		{
			get
			{
				return comDataPump.IsBOF; 
			}
		}
		#endregion
		#region Value-Methods
		/// <summary>
		/// Value and the string indexer make the same native call, get_Value.
		/// </summary>
		public object Value(string fieldName)
		{	
			return comDataPump.get_Value(fieldName);
		}
		public object this[string fieldName]
		{
			get
			{
				return comDataPump.get_Value(fieldName);
			}
		}
		/// <summary>
		/// The lcid is passed to the native get_ValueEx together with the field name.
		/// </summary>
		public object LocalizedValue(string fieldName, int lcid)
		{
			return comDataPump.get_ValueEx(fieldName, lcid);
		}
		public object ValueByFieldName(string fieldName, string defaultValue)
		{
			return comDataPump.ValueByFieldName(fieldName, defaultValue);
		}
		public object LocalizedValueByFieldName(string fieldName, string defaultValue, int lcid)
		{
			return comDataPump.ValueByFieldNameEx(fieldName, defaultValue, lcid);
		}
		#endregion
		#region Field-Methods
		public string FieldName(int fieldId)
		{
			return comDataPump.get_FieldName(fieldId);
		}
		public int FieldCount
		{
			get
			{
				return comDataPump.FieldCount; 
			}
		}
		#endregion
		public void CloseQuery()
		{
			comDataPump.CloseQuery();
		}
		/// <summary>
		/// Runs a statement through the session without changing table or query. Returns true
		/// unless the native call throws.
		/// </summary>
		public bool Execute(Session session, string execSQL)
		{
			try
			{
				comDataPump.Execute(session.NativeObject, execSQL);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
