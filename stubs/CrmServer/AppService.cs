// Stand-in for the CRM application server's application objects (ch.Lorririx.Talsatia.AppService): templates
// (krapptempl), applications (krapp), forms (krform), controls (krcontrol) and data packs (krdatapack), each
// loaded by id from its table of the SQLite database.
using System;
using System.Collections.Generic;
using ch.Lorririx.Talsatia.Helpers;
using ch.Lorririx.Talsatia.SessionService;

namespace ch.Lorririx.Talsatia.AppService
{
	public enum AppSecurityModeEnums
	{
		appSecurityModeOpen = 0
	}

	public enum ControlTypeEnums
	{
		controlTypeAll = -1,
		controlTypeView = 0,
		controlTypeEdit = 1
	}

	public interface UpTemplate
	{
		void Init(object sessConn, int id);
		int Id { get; }
		int GroupId { get; }
		int Symbol { get; }
		string Name { get; }
		string GroupName { get; }
		string Directory { get; }
		string GlobalFile { get; }
		string CreateTable { get; }
	}

	public class UpTemplateClass : UpTemplate
	{
		private CrmRow row;

		internal static UpTemplateClass Of(CrmRow row)
		{
			return new UpTemplateClass { row = row };
		}

		internal static UpTemplateClass ById(int id)
		{
			return Of(CrmDatabase.Load("template", "SELECT * FROM krapptempl WHERE lid=@p0", id));
		}

		public void Init(object sessConn, int id)
		{
			UpSessConnClass.CompanyOf(sessConn);
			row = ById(id).row;
		}

		public int Id { get { return row.Int("lid"); } }
		public int GroupId { get { return row.Int("lgroupid"); } }
		public int Symbol { get { return row.Int("lsymbol"); } }
		public string Name { get { return row.Text("strname"); } }
		public string GroupName { get { return row.Text("strgroupname"); } }
		public string Directory { get { return row.Text("strdir"); } }
		public string GlobalFile { get { return row.Text("strglobalfile"); } }
		public string CreateTable { get { return row.Text("strcreatetable"); } }
	}

	public interface UpTemplateCollection
	{
		void Init(object sessConn);
		int Count { get; }
		object get_Template(int index);
	}

	public class UpTemplateCollectionClass : UpTemplateCollection
	{
		private List<CrmRow> rows = new List<CrmRow>();

		public void Init(object sessConn)
		{
			UpSessConnClass.CompanyOf(sessConn);
			rows = CrmDatabase.Rows("SELECT * FROM krapptempl ORDER BY lid");
		}

		public int Count { get { return rows.Count; } }

		public object get_Template(int index)
		{
			return UpTemplateClass.Of(rows[index]);
		}
	}

	public interface UpAppEnvironment
	{
		void Init(object sessConn);
		string AppRootDirectory { get; }
		string TemplateRootDirectory { get; }
	}

	/// <summary>The root directories come from the session company's row (krcompprops).</summary>
	public class UpAppEnvironmentClass : UpAppEnvironment
	{
		private UpCompany company;

		public void Init(object sessConn)
		{
			company = UpSessConnClass.CompanyOf(sessConn);
		}

		public string AppRootDirectory { get { return company.AppRootDirectory; } }
		public string TemplateRootDirectory { get { return company.TemplateRootDirectory; } }
	}

	public interface IUpApplication
	{
		void Init(object sessConn, int id);
		int Id { get; }
		UpTemplate Template { get; }
		int UserId { get; }
		int GroupId { get; }
		int MainFormId { get; }
		int NavFormId { get; }
		int SecurityMode { get; }
		int AdLoad { get; }
		int AppPropsOnSave { get; }
		string AutoViewBitmap { get; }
		string Name { get; }
		string Description { get; }
		DateTime EditDate { get; }
	}

	public interface UpApplication : IUpApplication
	{
	}

	public class UpApplicationClass : UpApplication
	{
		private CrmRow row;

		internal static UpApplicationClass Of(CrmRow row)
		{
			return new UpApplicationClass { row = row };
		}

		internal static UpApplicationClass ById(int id)
		{
			return Of(CrmDatabase.Load("application", "SELECT * FROM krapp WHERE lid=@p0", id));
		}

		public void Init(object sessConn, int id)
		{
			UpSessConnClass.CompanyOf(sessConn);
			row = ById(id).row;
		}

		public int Id { get { return row.Int("lid"); } }

		public UpTemplate Template
		{
			get { return UpTemplateClass.ById(row.Int("ltemplateid")); }
		}

		public int UserId { get { return row.Int("luserid"); } }
		public int GroupId { get { return row.Int("lgroupid"); } }
		public int MainFormId { get { return row.Int("lmainformid"); } }
		public int NavFormId { get { return row.Int("lnavformid"); } }
		public int SecurityMode { get { return row.Int("lsecuritymode"); } }
		public int AdLoad { get { return row.Int("ladload"); } }
		public int AppPropsOnSave { get { return row.Int("lapppropsonsave"); } }
		public string AutoViewBitmap { get { return row.Text("strautoviewbitmap"); } }
		public string Name { get { return row.Text("strname"); } }
		public string Description { get { return row.Text("strdescription"); } }
		public DateTime EditDate { get { return row["dteditdate"] == null ? DateTime.MinValue : Convert.ToDateTime(row["dteditdate"]); } }
	}

	public interface UpApplicationCollection
	{
		void Init(object sessConn, int templateId);
		int Count { get; }
		object get_Application(int index);
	}

	/// <summary>The applications of one template.</summary>
	public class UpApplicationCollectionClass : UpApplicationCollection
	{
		private List<CrmRow> rows = new List<CrmRow>();

		public void Init(object sessConn, int templateId)
		{
			UpSessConnClass.CompanyOf(sessConn);
			rows = CrmDatabase.Rows("SELECT * FROM krapp WHERE ltemplateid=@p0 ORDER BY lid", templateId);
		}

		public int Count { get { return rows.Count; } }

		public object get_Application(int index)
		{
			return UpApplicationClass.Of(rows[index]);
		}
	}

	public class UpForm
	{
		internal UpForm(int id)
		{
			Id = id;
		}

		public int Id { get; private set; }
	}

	public interface UpControl
	{
		void Init(object sessConn, int id);
		int Id { get; }
		UpApplication Application { get; }
		UpForm Form { get; }
		int Order { get; }
		int Precision { get; }
		ControlTypeEnums Type { get; }
		int System { get; }
		int Search { get; }
		int SearchResult { get; }
		string Name { get; }
		string DataType { get; }
		string Title { get; }
	}

	public class UpControlClass : UpControl
	{
		private CrmRow row;

		internal static UpControlClass Of(CrmRow row)
		{
			return new UpControlClass { row = row };
		}

		public void Init(object sessConn, int id)
		{
			UpSessConnClass.CompanyOf(sessConn);
			row = CrmDatabase.Load("control", "SELECT * FROM krcontrol WHERE lid=@p0", id);
		}

		public int Id { get { return row.Int("lid"); } }
		public UpApplication Application { get { return UpApplicationClass.ById(row.Int("lappid")); } }
		public UpForm Form { get { return new UpForm(row.Int("lformid")); } }
		public int Order { get { return row.Int("lorder"); } }
		public int Precision { get { return row.Int("lprecision"); } }
		public ControlTypeEnums Type { get { return (ControlTypeEnums)row.Int("ltype"); } }
		public int System { get { return row.Int("lsystem"); } }
		public int Search { get { return row.Int("lsearch"); } }
		public int SearchResult { get { return row.Int("lsearchresult"); } }
		public string Name { get { return row.Text("strname"); } }
		public string DataType { get { return row.Text("strdatatype"); } }
		public string Title { get { return row.Text("strtitle"); } }
	}

	public interface UpControlCollection
	{
		void Init(object sessConn, int formId);
		void DataPackInit(object sessConn, int dataPackId);
		int Count { get; }
		object get_Control(int index);
	}

	/// <summary>The controls of a form, or of a data pack.</summary>
	public class UpControlCollectionClass : UpControlCollection
	{
		private List<CrmRow> rows = new List<CrmRow>();

		public void Init(object sessConn, int formId)
		{
			UpSessConnClass.CompanyOf(sessConn);
			rows = CrmDatabase.Rows("SELECT * FROM krcontrol WHERE lformid=@p0 ORDER BY lorder, lid", formId);
		}

		public void DataPackInit(object sessConn, int dataPackId)
		{
			UpSessConnClass.CompanyOf(sessConn);
			rows = CrmDatabase.Rows("SELECT * FROM krcontrol WHERE ldatapackid=@p0 ORDER BY lorder, lid", dataPackId);
		}

		public int Count { get { return rows.Count; } }

		public object get_Control(int index)
		{
			return UpControlClass.Of(rows[index]);
		}
	}

	public interface UpDataPack
	{
		void Init(object sessConn, int id);
		int Id { get; }
		int InternalId { get; }
		int RecordRightsMask { get; }
		int SearchTargetId { get; }
		string Name { get; }
		string Table { get; }
		string MLTable { get; }
		string CreateTable { get; }
		UpApplication Application { get; }
		UpDataPack ParentDataPack { get; }
	}

	public class UpDataPackClass : UpDataPack
	{
		private CrmRow row;

		internal static UpDataPackClass Of(CrmRow row)
		{
			return new UpDataPackClass { row = row };
		}

		public void Init(object sessConn, int id)
		{
			UpSessConnClass.CompanyOf(sessConn);
			row = CrmDatabase.Load("data pack", "SELECT * FROM krdatapack WHERE lid=@p0", id);
		}

		public int Id { get { return row.Int("lid"); } }
		public int InternalId { get { return row.Int("linternalid"); } }
		public int RecordRightsMask { get { return row.Int("lrecordrightsmask"); } }
		public int SearchTargetId { get { return row.Int("lsearchtargetid"); } }
		public string Name { get { return row.Text("strname"); } }
		public string Table { get { return row.Text("strtable"); } }
		public string MLTable { get { return row.Text("strmltable"); } }
		public string CreateTable { get { return row.Text("strcreatetable"); } }

		/// <summary>Null when the data pack belongs to no application.</summary>
		public UpApplication Application
		{
			get { return row["lappid"] == null ? null : UpApplicationClass.ById(row.Int("lappid")); }
		}

		/// <summary>Null when the data pack has no parent.</summary>
		public UpDataPack ParentDataPack
		{
			get
			{
				CrmRow parent = CrmDatabase.Row("SELECT * FROM krdatapack WHERE lid=@p0", row["lparentid"]);
				return parent == null ? null : Of(parent);
			}
		}
	}

	public interface UpDataPackCollection
	{
		void Init(object sessConn, int applicationId);
		int Count { get; }
		object get_DataPack(int index);
	}

	/// <summary>The data packs of one application.</summary>
	public class UpDataPackCollectionClass : UpDataPackCollection
	{
		private List<CrmRow> rows = new List<CrmRow>();

		public void Init(object sessConn, int applicationId)
		{
			UpSessConnClass.CompanyOf(sessConn);
			rows = CrmDatabase.Rows("SELECT * FROM krdatapack WHERE lappid=@p0 ORDER BY lid", applicationId);
		}

		public int Count { get { return rows.Count; } }

		public object get_DataPack(int index)
		{
			return UpDataPackClass.Of(rows[index]);
		}
	}
}
