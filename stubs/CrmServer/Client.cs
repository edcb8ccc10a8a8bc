// Stand-in for the CRM application server's data pump (ch.Lorririx.Talsatia.Client): runs SQL on the SQLite
// database and walks the rows of its result. Init by form id opens the records of the form's table (krform).
using System;
using System.Collections.Generic;
using ch.Lorririx.Talsatia.Helpers;
using ch.Lorririx.Talsatia.SessionService;

namespace ch.Lorririx.Talsatia.Client
{
	public interface UpDataPump
	{
		void QueryInit(object sessConn, string sql);
		void Init(object sessConn, int formId);
		string Table { get; }
		int MoveFirst();
		int MoveLast();
		int MoveNext();
		int MovePrevious();
		void MoveTo(int id);
		bool IsEOF { get; }
		bool IsBOF { get; }
		object get_Value(string field);
		object get_ValueEx(string field, int lcid);
		object ValueByFieldName(string field, string defaultValue);
		object ValueByFieldNameEx(string field, string defaultValue, int lcid);
		string get_FieldName(int index);
		int FieldCount { get; }
		void CloseQuery();
		void Execute(object sessConn, string sql);
	}

	public class UpDataPumpClass : UpDataPump
	{
		private List<string> fields = new List<string>();
		private List<CrmRow> rows = new List<CrmRow>();
		private int index;
		private string table = "";

		public void QueryInit(object sessConn, string sql)
		{
			UpSessConnClass.CompanyOf(sessConn);
			rows = CrmDatabase.Query(out fields, sql);
			index = 0;
		}

		public void Init(object sessConn, int formId)
		{
			UpSessConnClass.CompanyOf(sessConn);
			table = CrmDatabase.Load("form", "SELECT strtable FROM krform WHERE lid=@p0", formId).Text("strtable");
			QueryInit(sessConn, string.Format("SELECT * FROM {0}", table));
		}

		public string Table { get { return table; } }

		/// <summary>Each move answers the new position.</summary>
		public int MoveFirst() { return index = 0; }
		public int MoveLast() { return index = rows.Count - 1; }
		public int MoveNext() { return index = Math.Min(index + 1, rows.Count); }
		public int MovePrevious() { return index = Math.Max(index - 1, -1); }

		/// <summary>Moves to the record whose id (lid) is id; past the end when there is none.</summary>
		public void MoveTo(int id)
		{
			index = rows.FindIndex(r => r.ContainsKey("lid") && Convert.ToInt32(r["lid"]) == id);
			if (index < 0) index = rows.Count;
		}

		public bool IsEOF { get { return index >= rows.Count; } }
		public bool IsBOF { get { return index < 0; } }

		public object get_Value(string field)
		{
			if (IsEOF || IsBOF)
			{
				throw new InvalidOperationException("no current record");
			}
			return rows[index][field];
		}

		public object get_ValueEx(string field, int lcid)
		{
			return get_Value(field);
		}

		public object ValueByFieldName(string field, string defaultValue)
		{
			object value = null;
			if (!IsEOF && !IsBOF) rows[index].TryGetValue(field, out value);
			return value ?? defaultValue;
		}

		public object ValueByFieldNameEx(string field, string defaultValue, int lcid)
		{
			return ValueByFieldName(field, defaultValue);
		}

		public string get_FieldName(int index)
		{
			return fields[index];
		}

		public int FieldCount { get { return fields.Count; } }

		public void CloseQuery()
		{
			rows = new List<CrmRow>();
			fields = new List<string>();
			index = 0;
		}

		public void Execute(object sessConn, string sql)
		{
			UpSessConnClass.CompanyOf(sessConn);
			CrmDatabase.Execute(sql);
		}
	}
}
