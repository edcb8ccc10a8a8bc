using System;
using System.Collections;
using System.Xml.Serialization;
using ch.Lorririx.Talsatia.SessionService;

namespace ch.Lorririx.Talsatia.AppService
{
	/// <summary>
	/// DataPackCollection ist eine Collection von DataPack-Objekten
	/// Die Objekte können über den Indexer abgefragt werden.
	/// <example>Beispiel:
	/// Der Aufruf packCollection[3] liefert den vierten DataPack-Eintrag
	/// innerhalb der Collection "packCollection".
	/// </example>
	/// </summary>
	[Serializable()]
	[XmlRoot("DataPackCollection")]
	public class DataPackCollection : IEnumerator, ICollection
	{
		/// <summary>
		/// May be a list shared with other instances, because the second constructor and
		/// GetEnumerator hand the same ArrayList over without copying.
		/// </summary>
		protected ArrayList dataPacks;
		private int index;

		public DataPackCollection ()
		{

			dataPacks = new ArrayList ();
			index = -1;

		}

		public DataPackCollection (ArrayList dataPacks)
		{
			this.dataPacks = dataPacks;
			index = -1;
		}

		/// <summary>
		/// Liefert die Anzahl der Objekte innerhalb der Collection.
		/// </summary>
		public int Count
		{
			get
			{
				return dataPacks.Count;
			}
		}

		/// <summary>
		/// Indexer-Eigenschaft, die die Eigenschaft "this[index]" indiziert von 0
		/// bis Count - 1.
		/// <example>
		/// Der Zugriff  auf ein DataPack-Objekt erfolgt z.B. mit dataPackCollection[0]
		/// </example>
		/// </summary>
		public DataPack this[int index]
		{
			get
			{
				// Only the getter checks the range; the setter lets ArrayList throw its own
				// exception instead.
				if (index >= 0 && index < dataPacks.Count)
				{
					return (DataPack) dataPacks[index];
				}
				else
				{
					// The upper bound in the message equals Count, which is itself out of range.
					string errorMsg = string.Format("DataPackCollection.this[{0}]: Index must be in the range from 0 to {1}", index, dataPacks.Count);

					throw new IndexOutOfRangeException(errorMsg);
				}
			}
			set
			{
				dataPacks[index] = value;
			}
		}

		/// <summary>
		/// Fügt der Collection ein neues DataPack-Objekt hinzu.
		/// </summary>
		/// <param name="dataPack">Ein DataPack-Objekt, das der Collection angehängt werden soll.</param>
		public void Add(DataPack dataPack)
		{
			dataPacks.Add(dataPack);
		}

		/// <summary>
		/// Entfernt ein DataPack-Objekt aus der Collection.
		/// </summary>
		public void Remove(DataPack dataPack)
		{
			dataPacks.Remove(dataPack);
		}

		/// <summary>
		/// Returns a fresh instance over the same list, so each foreach gets its own cursor
		/// starting at -1 and this object's index is left alone.
		/// </summary>
		public IEnumerator GetEnumerator ()
		{
			return new DataPackCollection (dataPacks);
		}

		public object Current
		{
			get
			{
				// Before the first MoveNext or after it returns false, index is out of range and
				// ArrayList throws.
				return dataPacks[index];
			}
		}

		public bool MoveNext ()
		{
			index++;
			return index < dataPacks.Count;
		}

		public void Reset ()
		{
			index = -1;
		}

		/// <summary>
		/// Returns the live internal list, so changes made through it show up in this collection.
		/// </summary>
		public ArrayList GetArrayList ()
		{
			return dataPacks;
		}

		#region ICollection Members

		public object SyncRoot
		{
			get
			{
				// Locking this instance does not cover other collections that share the same list.
				return this;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public void CopyTo (Array designation, int index)
		{
			dataPacks.CopyTo (designation, index);
		}

		#endregion
	}

	/// <summary>
	/// Loads the data packs of an application from the native collection.
	/// </summary>
	public class DataPackCollectionCOM : DataPackCollection
	{
		UpDataPackCollection comDataPackCollection;

		public DataPackCollectionCOM()
		{
			comDataPackCollection = new UpDataPackCollectionClass();
		}

		/// <summary>
		/// A dataPackId of -1 loads all the application's data packs, any other id only that one.
		/// Data packs are appended; an empty result is reported as false, the same as a failure.
		/// </summary>
		public bool Load (Session session, int applicationId, int dataPackId)
		{
			try
			{
				comDataPackCollection.Init (session.NativeObject, applicationId);
				int count = comDataPackCollection.Count;
				for (int i = 0; i < count; i++)
				{
					UpDataPack comDataPack = (UpDataPack) comDataPackCollection.get_DataPack (i);
					if (dataPackId == -1 || comDataPack.Id == dataPackId)
					{
						dataPacks.Add (new DataPackCOM (comDataPack));
					}
				}
				return ((comDataPackCollection != null) && (dataPacks.Count > 0));
			}
			catch (Exception)
			{
				return false;
			}
		}

		public UpDataPackCollection NativeObject
		{
			get
			{
				return comDataPackCollection;
			}
		}

	}

}
