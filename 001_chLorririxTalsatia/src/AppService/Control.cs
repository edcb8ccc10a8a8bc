/*
 * Describes the controls of a form as serializable objects and keeps them in a list, with
 * subclasses that take their values from native Up objects. ControlCOM copies one native control
 * into the base fields. It does this at construction from a loaded object, or in Load after
 * initialising a new native control by id. ControlCollectionCOM initialises its native collection
 * either for a form or for a data pack, then hands over to FillCollection, whose result Load and
 * LoadByDataPack return. EditControls then filters the loaded list by control type.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using ch.Lorririx.Talsatia.SessionService;

namespace ch.Lorririx.Talsatia.AppService
{
	/// <summary>
	/// Zusammenfassung für Control.
	/// </summary>
	[Serializable]
	[XmlInclude(typeof(ControlCOM))]
	public class Control
	{		
		#region protected members
		protected int id;		
		protected int applicationId;
		protected int formId;
		protected int referenceId;
		protected int order;
		protected string name;
		protected string title;
		protected bool system;
		protected bool hidden;
		protected bool search;
		protected bool searchResult;
		protected bool multilanguage;
		protected bool lookupRequired;
		protected string dataType;
		protected int type;
		protected int dataFieldId;
		protected int dataPackId;
		protected int precision;
		protected bool canDesign;
		protected Hashtable titles;
		protected Hashtable helps;
		#endregion

		#region private members
		/// <summary>
		/// Mirrors the native ControlTypeEnums values: -1 for all, 0 for view and 1 for edit.
		/// </summary>
		private enum ControlTypes
		{
			ControlAll	= -1,	// ControlTypeEnums.controlTypeAll
			ControlView = 0,	// ControlTypeEnums.controlTypeView
			ControlEdit = 1,	// ControlTypeEnums.controlTypeEdit (1)
		};
		#endregion

		#region constructor
		/// <summary>
		/// Only the three ids are set to -1. Order, type and the other numbers start at 0, and the
		/// flags start at false.
		/// </summary>
		public Control()
		{
			id = -1;
			applicationId = -1;
			formId = -1;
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
		public string DataType
		{
			get
			{
				return dataType; 
			}
			set 
			{ 
				dataType = value; 
			}
		}
		public bool Hidden
		{
			get
			{
				return hidden; 
			}
			set 
			{ 
				hidden = value; 
			}
		}
		public bool Multilanguage
		{
			get
			{
				return multilanguage; 
			}
			set 
			{ 
				multilanguage = value; 
			}
		}
		public bool LookupRequired
		{
			get
			{
				return lookupRequired; 
			}
			set 
			{ 
				lookupRequired = value; 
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
		public int Order
		{
			get
			{
				return order; 
			}
			set 
			{ 
				order = value; 
			}
		}
		public int Precision
		{
			get
			{
				return precision; 
			}
			set 
			{ 
				precision = value; 
			}
		}
		public bool Search
		{
			get
			{
				return search; 
			}
			set 
			{ 
				search = value; 
			}
		}
		public bool SearchResult
		{
			get
			{
				return searchResult; 
			}
			set 
			{ 
				searchResult = value; 
			}
		}
		public bool System
		{
			get
			{
				return system; 
			}
			set 
			{  
				system = value; 
			}
		}
		public string Title
		{
			get
			{
				return title; 
			}
			set 
			{ 
				title = value; 
			}
		}
		public string LocalizedTitle(int lcid)
		{
			return "";
		}
		/// <summary>
		/// Holds the native control type as a plain number. EditControls compares it with
		/// ControlTypeEnums.controlTypeEdit cast to int.
		/// </summary>
		public int ControlType
		{
			get
			{
				return type; 
			}
			set 
			{ 
				type = value; 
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
		public int FormId
		{
			get
			{
				return formId; 
			}
			set 
			{ 
				formId = value; 
			}
		}
		#endregion
	}
	public class ControlCOM : Control
	{		
		#region private members
		private UpControl comControl;
		#endregion
	
		#region constructor
		/// <summary>
		/// Creates an empty native control. The base fields keep their defaults until Load runs.
		/// </summary>
		public ControlCOM() : base()
		{
			comControl = new UpControlClass();
		}
		/// <summary>
		/// Copies at once, so the native control must already be loaded and have its application
		/// and form set.
		/// </summary>
		public ControlCOM(UpControl comControl) : base()
		{	
			this.comControl = comControl;
			InternalInit();			
		}
		#endregion

		#region public methods
		/// <summary>
		/// Returns false if Init or the copy throws. Fields copied before the throw keep their new
		/// values.
		/// </summary>
		public bool Load(Session session, int controlId)
		{
			try
			{
				// Load the object
				comControl.Init(session.NativeObject, controlId);
				// Write the properties to base members
				InternalInit();
				// If the object is valid return true
				return (comControl != null);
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
			id = comControl.Id;
			// The application and form ids are read through their objects, so a native control
			// that lacks either one throws here.
			applicationId = comControl.Application.Id;
			formId = comControl.Form.Id;
			order = comControl.Order;
			precision = comControl.Precision;
			// Stored as int. Compare it with ControlTypeEnums values cast to int, as EditControls
			// does.
			type = (int)comControl.Type;
			// Any positive native value counts as true. For example, 1 gives true and 0 gives
			// false.
			system = (comControl.System > 0);
			search = (comControl.Search > 0);
			searchResult = (comControl.SearchResult > 0);
			name = comControl.Name;
			dataType = comControl.DataType;
			title = comControl.Title;
		}
		#endregion
		
		#region public properties
		#endregion
	}
	[Serializable]
	[XmlRoot("ControlCollection")]
	public class ControlCollection : IEnumerator, ICollection 
	{
		#region protected members
		protected int applicationId;
		protected int formId;
		protected int dataPackId;
		protected bool canDesign;
		/// <summary>
		/// This list is shared with the enumerator copies and is returned as it is by GetArrayList.
		/// </summary>
		protected ArrayList controls;

		#endregion

		#region private members
		private int index;
		#endregion
		
		#region constructor
		public ControlCollection() 
		{ 
			controls = new ArrayList(); 
			index = -1;
		}
		public ControlCollection(ArrayList controls) 
		{
			this.controls = controls;
			index = -1;
		}
		#endregion

		#region public methods
		public int Count
		{ 
			get { return controls.Count; } 
		}

		public Control this[int index]
		{
			get
			{ 
				if((index >= 0) && (index < controls.Count))
					return (Control) controls[index]; 
				else
				{
					string msg = string.Format("ControlCollection.this[{0}]: Index must be in the range from 0 to {1}",index,controls.Count);
					throw new IndexOutOfRangeException(msg);
				}
			}
			set
			{
				controls[index] = value;
			}
		}

		public void Add(Control control)
		{ 
			controls.Add(control); 
		}

		public void Remove(Control control)
		{ 
			controls.Remove(control); 
		}

		#region IEnumerator members
		/// <summary>
		/// Returns a new collection over the same list with its index at -1, so nested or repeated
		/// foreach loops never share a cursor.
		/// </summary>
		public IEnumerator GetEnumerator()
		{ 
			return new ControlCollection(controls);
		}
	
		public object Current
		{ 
			get { return controls[index]; }
		}

		public bool MoveNext()
		{ 
			index++;
			{
				return ( index < controls.Count );
			}
		}

		public void Reset()
		{
			index = -1;
		}
		#endregion

		public ArrayList GetArrayList()
		{
			return controls;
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
			controls.CopyTo(designation,index);
		}	
	#endregion
	#region public properties
		/// <summary>
		/// Builds a new list on each call that holds only the edit controls, in their original
		/// order. The Control objects are shared, not copied. For example, with types 0, 1, 1 and
		/// -1 it returns the second and third controls.
		/// </summary>
		public ArrayList EditControls
		{ 
			get 
			{
				ArrayList editControls = new ArrayList();

				// assign only the edit controls
				foreach (Control control in controls)
				{
					if (control.ControlType == (int)ControlTypeEnums.controlTypeEdit)
					{
						editControls.Add(control);
					}
				}
				return editControls;
			}
		}
	#endregion
	#endregion
	}
	public partial class ControlCollectionCOM : ControlCollection
	{
		#region private members
		private UpControlCollection comControlCollection;
		#endregion
		
		#region constructor
		public ControlCollectionCOM() : base()
		{
			comControlCollection = new UpControlCollectionClass();
		}
		#endregion

		#region public methods
		/// <summary>
		/// Initialises the native collection for one form. FillCollection then decides the result,
		/// and any exception gives false.
		/// </summary>
		public bool Load(Session session, int formId)
		{
			try
			{
				// Load the object
				comControlCollection.Init(session.NativeObject, formId);
				// Write the properties
				return FillCollection(session);
			}
			catch (Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// Works like Load but selects the controls by data pack id through DataPackInit.
		/// </summary>
		public bool LoadByDataPack(Session session, int dataPackId)
		{
			try
			{
				// Load the object
				comControlCollection.DataPackInit(session.NativeObject, dataPackId);
				// Write the properties
				return FillCollection(session);
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion
		
		#region public properties
		public UpControlCollection NativeObject
		{ 
			get { return comControlCollection; }
		}
		#endregion
	}
}
