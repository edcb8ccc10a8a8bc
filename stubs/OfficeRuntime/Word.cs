// Stand-in for Word's side of a document-level customization (Microsoft.Office.Tools.Word): the document base
// class with its Startup and Shutdown events, its action pane (a container of controls) and its text, and the
// Cached attribute. Opening a document file, it reads the document's text and the data cache that ServerDocument
// wrote into the file, sets the Cached fields of the document class by name, then raises Startup.
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class CachedAttribute : Attribute
	{
	}
}

namespace Microsoft.Office.Tools.Word
{
	/// <summary>The document's text.</summary>
	public class Range
	{
		private string text = "";

		public event EventHandler TextChanged;

		public string Text
		{
			get { return text; }
			set
			{
				text = value ?? "";
				if (TextChanged != null) TextChanged(this, EventArgs.Empty);
			}
		}
	}

	/// <summary>The action pane: its controls one below the other.</summary>
	public class ActionsPane : FlowLayoutPanel
	{
		public ActionsPane()
		{
			FlowDirection = FlowDirection.TopDown;
			WrapContents = false;
			AutoScroll = true;
			// the panes bind their lists before the pane is shown in a window
			BindingContext = new BindingContext();
		}
	}

	public class DocumentBase
	{
		private readonly ActionsPane actionsPane = new ActionsPane();
		private readonly Range content = new Range();

		public event EventHandler Startup;
		public event EventHandler Shutdown;

		public ActionsPane ActionsPane { get { return actionsPane; } }
		public Range Content { get { return content; } }

		/// <summary>Opens a document file as T: its text, its cached fields, then Startup.</summary>
		public static T Open<T>(string path) where T : DocumentBase, new()
		{
			ServerDocument file = new ServerDocument(path, true);
			T document = new T();
			document.content.Text = Encoding.UTF8.GetString(file.Content);
			CachedDataHostItem hostItem = file.CachedData.HostItems[typeof(T).FullName];
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				CachedDataItem item = hostItem == null ? null : hostItem.CachedData[field.Name];
				if (item != null && item.Xml != null && field.IsDefined(typeof(CachedAttribute), false))
				{
					field.SetValue(document, item.DeserializeDataInstance());
				}
			}
			if (document.Startup != null) document.Startup(document, EventArgs.Empty);
			return document;
		}

		public void Close()
		{
			if (Shutdown != null) Shutdown(this, EventArgs.Empty);
		}
	}
}
