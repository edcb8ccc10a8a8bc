/*
 * Keeps a list of applications that serializes to XML and can be walked with foreach. A subclass
 * fills the list from the native application collection of one template.
 * ApplicationCollectionCOM.Load initialises the native collection through the session, then wraps
 * each native item in an ApplicationCOM, which copies its values when constructed, and appends it.
 * The collection, its cursor and every enumerator that GetEnumerator returns share one ArrayList.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using ch.Lorririx.Talsatia.SessionService;

namespace ch.Lorririx.Talsatia.AppService
{
	/// <summary>
	/// Zusammenfassung für ApplicationCollection.
	/// </summary>
	[Serializable]
	[XmlRoot("ApplicationCollection")] 
	public class ApplicationCollection : IEnumerator, ICollection 
	{
		#region protected members
		protected ArrayList applications;

		#endregion

		#region private members
		private int index;
		#endregion
		
		#region constructor
		public ApplicationCollection() 
		{ 
			applications = new ArrayList(); 
			index = -1;
		}
		/// <summary>
		/// Keeps the given list itself, not a copy. GetEnumerator relies on this so that its
		/// cursors see the same items.
		/// </summary>
		public ApplicationCollection(ArrayList applications) 
		{
			this.applications = applications;
			index = -1;
		}
		#endregion

		#region public methods
		public int Count
		{ 
			get { return applications.Count; } 
		}

		/// <summary>
		/// Only the getter checks the range. The setter leaves a bad index to ArrayList, which
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public Application this[int index]
		{
			get
			{ 
				if((index >= 0) && (index < applications.Count))
					return (Application) applications[index]; 
				else
				{
					string msg = string.Format("ApplicationCollection.this[{0}]: Index must be in the range from 0 to {1}",index,applications.Count);
					throw new IndexOutOfRangeException(msg);
				}
			}
			set
			{
				applications[index] = value;
			}
		}

		public void Add(Application application)
		{ 
			applications.Add(application); 
		}

		public void Remove(Application application)
		{ 
			applications.Remove(application); 
		}

		#region IEnumerator members
		public IEnumerator GetEnumerator()
		{ 
			return new ApplicationCollection(applications);
		}
	
		public object Current
		{ 
			get { return applications[index]; }
		}

		/// <summary>
		/// Advances first and then tests. From -1 the first call moves to 0, so for an empty list
		/// it returns false at once.
		/// </summary>
		public bool MoveNext()
		{ 
			index++;
			{
				return ( index < applications.Count );
			}
		}

		public void Reset()
		{
			index = -1;
		}
		#endregion

		public ArrayList GetArrayList()
		{
			return applications;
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

		/// <summary>
		/// Copies the item references into designation, starting at position index. The Application
		/// objects themselves are shared, not cloned.
		/// </summary>
		public void CopyTo(Array designation, int index)
		{
			applications.CopyTo(designation,index);
		}	
	#endregion
	#endregion
	}

	/// <summary>
	/// Loads the applications of a template from the native collection.
	/// </summary>
	public class ApplicationCollectionCOM : ApplicationCollection
	{
		#region private members
		private UpApplicationCollection comApplicationCollection;
		#endregion
		
		#region constructor
		public ApplicationCollectionCOM() : base()
		{ 
			comApplicationCollection = new UpApplicationCollectionClass();
		}
	#endregion
		
		#region public methods
		/// <summary>
		/// Applications are appended, so loading the same instance twice yields duplicates. An empty
		/// result is reported as false, the same as a failure.
		/// </summary>
		public bool Load(Session session, int templateId)
		{
			try
			{
				// Load the object
				comApplicationCollection.Init(session.NativeObject, templateId);
				int count = comApplicationCollection.Count;
				for(int i=0;i < count;i++)
				{
					// If a native item fails to copy, the exception leaves the loop. Applications
					// already appended stay in the list, and Load returns false.
					UpApplication comApplication = (UpApplication)comApplicationCollection.get_Application(i);
					applications.Add(new ApplicationCOM(comApplication));
				}
				return ((comApplicationCollection != null) && (applications.Count > 0));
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
		public UpApplicationCollection NativeObject
		{ 
			get { return comApplicationCollection; }
		}
		#endregion
	}
}
