// Stand-in for the CRM application server's document management (ch.Lorririx.Talsatia.DMS): folders
// (krdmsfolder), documents (krdmsdocument) with their texts per language (krdmsdoctext) and revisions
// (krdmsrevision), and the rights that a key grants to users (krdmsright). Every revision's file is stored in the
// folder of the DMS application (108): files\<its template's directory>\<its name>\ under the company's upload
// directory, where the report service reads it.
using System;
using System.Collections.Generic;
using System.IO;
using ch.Lorririx.Talsatia.Helpers;
using ch.Lorririx.Talsatia.SessionService;

namespace ch.Lorririx.Talsatia.DMS
{
	public enum TreeMode
	{
		DMSTreeProperties = 1
	}

	public enum RightsMask
	{
		READ_MASK = 1
	}

	public enum LockId
	{
		READ_LOCK = 0
	}

	public enum DMSDocumentLoadMode
	{
		LOAD_CUR_REVISION = 0
	}

	public interface IDMSFolder
	{
		void Init(object sessConn, int id);
		int Id { get; }
		int ParentId { get; }
		int Color { get; }
		int Sortkey { get; }
		int Deleted { get; }
		int ApprovalType { get; }
		string get_Name(int lcid);
		string get_Description(int lcid);
		string Rights { get; }
		string Approval { get; }
	}

	public interface DMSFolder : IDMSFolder
	{
	}

	public class DMSFolderClass : DMSFolder
	{
		private CrmRow row;

		internal static DMSFolderClass Of(CrmRow row)
		{
			return new DMSFolderClass { row = row };
		}

		/// <summary>An unknown id leaves Id at -1.</summary>
		public void Init(object sessConn, int id)
		{
			UpSessConnClass.CompanyOf(sessConn);
			row = CrmDatabase.Row("SELECT * FROM krdmsfolder WHERE lid=@p0", id);
		}

		public int Id { get { return row == null ? -1 : row.Int("lid"); } }
		public int ParentId { get { return row.Int("lparentid"); } }
		public int Color { get { return row.Int("lcolor"); } }
		public int Sortkey { get { return row.Int("lsortkey"); } }
		public int Deleted { get { return row.Int("ldeleted"); } }
		public int ApprovalType { get { return row.Int("lapprovaltype"); } }
		public string get_Name(int lcid) { return row.Text("strname"); }
		public string get_Description(int lcid) { return row.Text("strdescription"); }
		public string Rights { get { return row.Text("txtrights"); } }
		public string Approval { get { return row.Text("txtapproval"); } }
	}

	public interface DMSFolderCollection
	{
		void Init(object sessConn, int mode, int options);
		object GetTree(int rootId, TreeMode mode);
	}

	public class DMSFolderCollectionClass : DMSFolderCollection
	{
		public void Init(object sessConn, int mode, int options)
		{
			UpSessConnClass.CompanyOf(sessConn);
		}

		/// <summary>All folders below the root, each after its parent.</summary>
		public object GetTree(int rootId, TreeMode mode)
		{
			List<CrmRow> all = CrmDatabase.Rows("SELECT * FROM krdmsfolder ORDER BY lsortkey, lid");
			List<DMSFolder> tree = new List<DMSFolder>();
			AddChildren(all, rootId, tree);
			return tree.ToArray();
		}

		private static void AddChildren(List<CrmRow> all, int parentId, List<DMSFolder> tree)
		{
			foreach (CrmRow row in all.FindAll(r => r.Int("lparentid") == parentId && r.Int("lid") != parentId))
			{
				tree.Add(DMSFolderClass.Of(row));
				AddChildren(all, row.Int("lid"), tree);
			}
		}
	}

	public interface IDMSRights
	{
		void Init(object sessConn);
		int HasRight(string key, int user, RightsMask mask);
	}

	public interface DMSRights : IDMSRights
	{
	}

	public class DMSRightsClass : DMSRights
	{
		public void Init(object sessConn)
		{
			UpSessConnClass.CompanyOf(sessConn);
		}

		/// <summary>1 when the key grants the user the right, else 0.</summary>
		public int HasRight(string key, int user, RightsMask mask)
		{
			CrmRow row = CrmDatabase.Row("SELECT lmask FROM krdmsright WHERE txtkey=@p0 AND luserid=@p1", key, user);
			return row != null && (row.Int("lmask") & (int)mask) != 0 ? 1 : 0;
		}
	}

	public interface IDMSDocument
	{
		void Init(object sessConn, int id, int lockId);
		string get_FileName(int revision);
		string get_FileType(int revision);
		string Rights { get; }
		int Folder { get; }
		void set_Title(int lcid, string text);
		void set_Description(int lcid, string text);
		void set_Keywords(int lcid, string text);
		int DatapackId { get; set; }
		int RecordId { get; set; }
		void Checkout();
		void Checkin(byte[] bytes, string mimeType);
	}

	public interface DMSDocument : IDMSDocument
	{
	}

	/// <summary>
	/// Changes are kept until the collection's Save: the new document, its texts and its new revisions.
	/// </summary>
	public class DMSDocumentClass : DMSDocument
	{
		private class Revision
		{
			public int Number;
			public string FileName;
			public string FileType;
			public byte[] Bytes;
		}

		private UpCompany company;
		private int id = -1;
		private int folder;
		private int applicationId;
		private string rights = "";
		private readonly List<Revision> revisions = new List<Revision>();
		private readonly Dictionary<int, string[]> texts = new Dictionary<int, string[]>();

		public int DatapackId { get; set; }
		public int RecordId { get; set; }
		public string Rights { get { return rights; } }
		public int Folder { get { return folder; } }

		internal int Id { get { return id; } }

		internal static DMSDocumentClass New(UpCompany company, int applicationId, int folder, string fileName, string mimeType, byte[] bytes)
		{
			DMSDocumentClass document = new DMSDocumentClass { company = company, applicationId = applicationId, folder = folder };
			document.revisions.Add(new Revision { Number = 1, FileName = fileName, FileType = mimeType, Bytes = bytes });
			return document;
		}

		public void Init(object sessConn, int id, int lockId)
		{
			company = UpSessConnClass.CompanyOf(sessConn);
			CrmRow row = CrmDatabase.Load("document", "SELECT * FROM krdmsdocument WHERE lid=@p0", id);
			this.id = id;
			folder = row.Int("lfolderid");
			applicationId = row.Int("lappid");
			rights = row.Text("txtrights");
			DatapackId = row.Int("ldatapackid");
			RecordId = row.Int("lrecordid");
			foreach (CrmRow revision in CrmDatabase.Rows("SELECT * FROM krdmsrevision WHERE ldocumentid=@p0 ORDER BY lrevision", id))
			{
				revisions.Add(new Revision { Number = revision.Int("lrevision"), FileName = revision.Text("strfilename"), FileType = revision.Text("strfiletype") });
			}
		}

		private Revision Get(int revision)
		{
			Revision found = revisions.Find(r => r.Number == revision);
			if (found == null)
			{
				throw new ArgumentException(string.Format("document {0} has no revision {1}", id, revision));
			}
			return found;
		}

		/// <summary>The name of the revision's own file in the DMS application's folder.</summary>
		public string get_FileName(int revision) { return string.Format("{0}_{1}_{2}", id, revision, Get(revision).FileName); }
		public string get_FileType(int revision) { return Get(revision).FileType; }

		private void SetText(int lcid, int index, string text)
		{
			if (!texts.ContainsKey(lcid)) texts[lcid] = new string[3];
			texts[lcid][index] = text;
		}

		public void set_Title(int lcid, string text) { SetText(lcid, 0, text); }
		public void set_Description(int lcid, string text) { SetText(lcid, 1, text); }
		public void set_Keywords(int lcid, string text) { SetText(lcid, 2, text); }

		public void Checkout()
		{
		}

		/// <summary>Adds a revision with the new bytes, under the current revision's name.</summary>
		public void Checkin(byte[] bytes, string mimeType)
		{
			Revision current = revisions[revisions.Count - 1];
			revisions.Add(new Revision { Number = current.Number + 1, FileName = current.FileName, FileType = mimeType, Bytes = bytes });
		}

		/// <summary>The folder of the DMS application: files\template directory\application name.</summary>
		internal static string FilesDirectory(UpCompany company)
		{
			CrmRow application = CrmDatabase.Load("application",
				"SELECT krapp.strname, krapptempl.strdir FROM krapp INNER JOIN krapptempl ON krapptempl.lid=krapp.ltemplateid WHERE krapp.lid=@p0", 108);
			return Path.Combine(company.UploadDirectory, "files", application.Text("strdir"), application.Text("strname"));
		}

		internal void Save()
		{
			if (id < 0)
			{
				id = (int)CrmDatabase.Execute(
					"INSERT INTO krdmsdocument (lfolderid, lappid, ldatapackid, lrecordid, txtrights) VALUES (@p0, @p1, @p2, @p3, @p4)",
					folder, applicationId, DatapackId, RecordId, rights);
			}
			CrmDatabase.Execute("UPDATE krdmsdocument SET ldatapackid=@p0, lrecordid=@p1 WHERE lid=@p2", DatapackId, RecordId, id);
			foreach (KeyValuePair<int, string[]> text in texts)
			{
				CrmDatabase.Execute("DELETE FROM krdmsdoctext WHERE ldocumentid=@p0 AND llcid=@p1", id, text.Key);
				CrmDatabase.Execute("INSERT INTO krdmsdoctext (ldocumentid, llcid, strtitle, strdescription, strkeywords) VALUES (@p0, @p1, @p2, @p3, @p4)",
					id, text.Key, text.Value[0], text.Value[1], text.Value[2]);
			}
			texts.Clear();
			string directory = FilesDirectory(company);
			Directory.CreateDirectory(directory);
			foreach (Revision revision in revisions.FindAll(r => r.Bytes != null))
			{
				File.WriteAllBytes(Path.Combine(directory, get_FileName(revision.Number)), revision.Bytes);
				CrmDatabase.Execute("INSERT INTO krdmsrevision (ldocumentid, lrevision, strfilename, strfiletype) VALUES (@p0, @p1, @p2, @p3)",
					id, revision.Number, revision.FileName, revision.FileType);
				revision.Bytes = null;
			}
		}
	}

	public interface IDMSDocumentCollection
	{
		void Init(object sessConn, int folderId, int lockId, int loadMode);
		DMSDocument AddFile(int applicationId, string fileName, string mimeType, byte[] bytes, int folderId);
		DMSDocument GetDocumentById(int id);
		void Save();
	}

	public interface DMSDocumentCollection : IDMSDocumentCollection
	{
	}

	public class DMSDocumentCollectionClass : DMSDocumentCollection
	{
		private object sessConn;
		private readonly List<DMSDocumentClass> documents = new List<DMSDocumentClass>();

		public void Init(object sessConn, int folderId, int lockId, int loadMode)
		{
			UpSessConnClass.CompanyOf(sessConn);
			CrmDatabase.Load("folder", "SELECT lid FROM krdmsfolder WHERE lid=@p0", folderId);
			this.sessConn = sessConn;
		}

		/// <summary>Files a new document with its first revision.</summary>
		public DMSDocument AddFile(int applicationId, string fileName, string mimeType, byte[] bytes, int folderId)
		{
			DMSDocumentClass document = DMSDocumentClass.New(UpSessConnClass.CompanyOf(sessConn), applicationId, folderId, fileName, mimeType, bytes);
			documents.Add(document);
			return document;
		}

		public DMSDocument GetDocumentById(int id)
		{
			DMSDocumentClass document = documents.Find(d => d.Id == id);
			if (document == null)
			{
				document = new DMSDocumentClass();
				document.Init(sessConn, id, (int)LockId.READ_LOCK);
				documents.Add(document);
			}
			return document;
		}

		public void Save()
		{
			foreach (DMSDocumentClass document in documents)
			{
				document.Save();
			}
		}
	}
}
