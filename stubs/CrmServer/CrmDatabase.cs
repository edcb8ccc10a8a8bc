// Part of the stand-in for the CRM application server: the SQLite database that holds its data, named by the
// environment variable TALSATIA_DATABASE. Values always go into the SQL as parameters (@p0, @p1, ...).
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace ch.Lorririx.Talsatia.Helpers
{
	internal class CrmRow : Dictionary<string, object>
	{
		public CrmRow() : base(StringComparer.OrdinalIgnoreCase) { }

		public int Int(string column)
		{
			object value = this[column];
			return value == null ? 0 : Convert.ToInt32(value);
		}

		public string Text(string column)
		{
			object value = this[column];
			return value == null ? "" : Convert.ToString(value);
		}
	}

	internal static class CrmDatabase
	{
		public static SqliteConnection Open()
		{
			string file = Environment.GetEnvironmentVariable("TALSATIA_DATABASE");
			if (string.IsNullOrEmpty(file))
			{
				throw new InvalidOperationException("TALSATIA_DATABASE names no database");
			}
			SqliteConnection connection = new SqliteConnection("Data Source=" + file);
			connection.Open();
			return connection;
		}

		private static SqliteCommand Command(SqliteConnection connection, string sql, object[] values)
		{
			SqliteCommand command = connection.CreateCommand();
			command.CommandText = sql;
			for (int i = 0; i < values.Length; i++)
			{
				command.Parameters.AddWithValue("@p" + i, values[i]);
			}
			return command;
		}

		/// <summary>Runs a query; fields gets the column names in their order.</summary>
		public static List<CrmRow> Query(out List<string> fields, string sql, params object[] values)
		{
			List<CrmRow> rows = new List<CrmRow>();
			using (SqliteConnection connection = Open())
			using (SqliteCommand command = Command(connection, sql, values))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				fields = new List<string>();
				for (int i = 0; i < reader.FieldCount; i++)
				{
					fields.Add(reader.GetName(i));
				}
				while (reader.Read())
				{
					CrmRow row = new CrmRow();
					for (int i = 0; i < reader.FieldCount; i++)
					{
						row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
					}
					rows.Add(row);
				}
			}
			return rows;
		}

		public static List<CrmRow> Rows(string sql, params object[] values)
		{
			List<string> fields;
			return Query(out fields, sql, values);
		}

		/// <summary>The first row, or null.</summary>
		public static CrmRow Row(string sql, params object[] values)
		{
			List<CrmRow> rows = Rows(sql, values);
			return rows.Count > 0 ? rows[0] : null;
		}

		/// <summary>The first row; a missing one is an error, as for a native object of an unknown id.</summary>
		public static CrmRow Load(string what, string sql, params object[] values)
		{
			CrmRow row = Row(sql, values);
			if (row == null)
			{
				throw new ArgumentException(string.Format("{0} {1} not found", what, values.Length > 0 ? values[0] : ""));
			}
			return row;
		}

		public static long Execute(string sql, params object[] values)
		{
			using (SqliteConnection connection = Open())
			using (SqliteCommand command = Command(connection, sql, values))
			{
				command.ExecuteNonQuery();
				command.CommandText = "SELECT last_insert_rowid()";
				command.Parameters.Clear();
				return Convert.ToInt64(command.ExecuteScalar());
			}
		}
	}
}
