// Stand-in for the Office runtime's ServerDocument (Microsoft.VisualStudio.Tools.Applications.Runtime).
// It keeps a document's customization (manifest and assembly paths, version) and its data cache (host items,
// their items with type and value) in the document file itself, as an XML trailer after the document's own
// content, so that the bytes of a customized document carry them. The Word stand-in reads the same trailer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
	public class CannotLoadManifestException : Exception
	{
		public CannotLoadManifestException(string message) : base(message) { }
	}

	public class CachedDataItem
	{
		public CachedDataItem(string id, string dataType)
		{
			Id = id;
			DataType = dataType;
		}

		public string Id { get; private set; }
		public string DataType { get; private set; }
		public string Xml { get; set; }

		public void SerializeDataInstance(object value)
		{
			// This stub keeps the value's invariant-culture string, not XML, whereas the Office
			// runtime's SerializeDataInstance writes the object's XML serialization into Xml.
			Xml = value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>The value read back as the item's type.</summary>
		public object DeserializeDataInstance()
		{
			if (Xml == null) return null;
			// Here the string is turned back with Convert.ChangeType, so only types that Convert
			// can make from a string come back, whereas the Office runtime deserializes the XML
			// into the item's type.
			return Convert.ChangeType(Xml, Type.GetType(DataType, true), CultureInfo.InvariantCulture);
		}
	}

	public class CachedDataItemCollection : List<CachedDataItem>
	{
		public CachedDataItem Add(string id, string dataType)
		{
			CachedDataItem item = new CachedDataItem(id, dataType);
			Add(item);
			return item;
		}

		public CachedDataItem this[string id]
		{
			get { return Find(i => i.Id == id); }
		}
	}

	public class CachedDataHostItem
	{
		private readonly CachedDataItemCollection cachedData = new CachedDataItemCollection();

		public CachedDataHostItem(string id)
		{
			Id = id;
		}

		public string Id { get; private set; }
		public CachedDataItemCollection CachedData { get { return cachedData; } }
	}

	public class CachedDataHostItemCollection : List<CachedDataHostItem>
	{
		public CachedDataHostItem Add(string id)
		{
			CachedDataHostItem item = new CachedDataHostItem(id);
			Add(item);
			return item;
		}

		public CachedDataHostItem this[string id]
		{
			get { return Find(i => i.Id == id); }
		}
	}

	public class CachedData
	{
		private readonly CachedDataHostItemCollection hostItems = new CachedDataHostItemCollection();

		public CachedDataHostItemCollection HostItems { get { return hostItems; } }
	}

	public class ServerDocument : IDisposable
	{
		private static readonly byte[] Marker = Encoding.ASCII.GetBytes("\0<!--office-runtime-customization-->");

		private readonly string path;
		private byte[] content;
		private bool customized;
		private string version;
		private readonly AppManifest appManifest = new AppManifest();
		private readonly CachedData cachedData = new CachedData();

		/// <summary>Opened from a path: Document is null and Save writes the file.</summary>
		public ServerDocument(string documentPath, bool readOnly)
		{
			path = documentPath;
			Read(File.ReadAllBytes(documentPath));
		}

		/// <summary>Opened from a stream: Document is the document's bytes, brought up to date by Save.</summary>
		public ServerDocument(Stream stream, string fileType)
		{
			MemoryStream memory = new MemoryStream();
			stream.CopyTo(memory);
			Read(memory.ToArray());
			Document = memory.ToArray();
		}

		public AppManifest AppManifest { get { return appManifest; } }
		public CachedData CachedData { get { return cachedData; } }
		public byte[] Document { get; private set; }

		/// <summary>The document's own content, without the customization.</summary>
		public byte[] Content { get { return content; } }

		public static bool IsCustomized(string documentPath)
		{
			return new ServerDocument(documentPath, true).customized;
		}

		public static bool IsCacheEnabled(string documentPath)
		{
			return IsCustomized(documentPath);
		}

		public static void AddCustomization(string documentPath, string assemblyPath, string deploymentManifestPath,
			string applicationVersion, bool makePathsRelative)
		{
			// makePathsRelative is ignored, and an already customized document is simply
			// overwritten here, whereas the Office runtime's AddCustomization throws
			// DocumentAlreadyCustomizedException for such a document.
			ServerDocument document = new ServerDocument(documentPath, false);
			document.customized = true;
			document.version = applicationVersion;
			document.appManifest.Dependency.AssemblyPath = assemblyPath;
			document.appManifest.DeployManifestPath = deploymentManifestPath;
			document.Save();
		}

		public static void RemoveCustomization(string documentPath)
		{
			ServerDocument document = new ServerDocument(documentPath, false);
			document.customized = false;
			document.cachedData.HostItems.Clear();
			document.Save();
		}

		public void Save()
		{
			byte[] bytes = Write();
			if (path != null)
			{
				File.WriteAllBytes(path, bytes);
			}
			else
			{
				Document = bytes;
			}
		}

		/// <summary>
		/// Close does nothing in this stub, whereas the Office runtime's Close closes the document
		/// that the ServerDocument holds.
		/// </summary>
		public void Close()
		{
		}

		public void Dispose()
		{
			Close();
		}

		private int MarkerIndex(byte[] bytes)
		{
			for (int i = bytes.Length - Marker.Length; i >= 0; i--)
			{
				int j = 0;
				while (j < Marker.Length && bytes[i + j] == Marker[j]) j++;
				if (j == Marker.Length) return i;
			}
			return -1;
		}

		private void Read(byte[] bytes)
		{
			int index = MarkerIndex(bytes);
			if (index < 0)
			{
				content = bytes;
				return;
			}
			content = new byte[index];
			Array.Copy(bytes, content, index);
			int start = index + Marker.Length;
			XmlDocument xml = new XmlDocument();
			xml.LoadXml(Encoding.UTF8.GetString(bytes, start, bytes.Length - start));
			XmlElement root = xml.DocumentElement;
			customized = true;
			version = root.GetAttribute("version");
			appManifest.DeployManifestPath = root.GetAttribute("manifest");
			appManifest.Dependency.AssemblyPath = root.GetAttribute("assembly");
			foreach (XmlElement hostElement in root.SelectNodes("hostItem"))
			{
				CachedDataHostItem hostItem = cachedData.HostItems.Add(hostElement.GetAttribute("id"));
				foreach (XmlElement itemElement in hostElement.SelectNodes("item"))
				{
					CachedDataItem item = hostItem.CachedData.Add(itemElement.GetAttribute("id"), itemElement.GetAttribute("type"));
					if (itemElement.HasAttribute("value")) item.Xml = itemElement.GetAttribute("value");
				}
			}
		}

		private byte[] Write()
		{
			if (!customized) return content;
			XmlDocument xml = new XmlDocument();
			XmlElement root = xml.CreateElement("customization");
			xml.AppendChild(root);
			root.SetAttribute("version", version ?? "");
			root.SetAttribute("manifest", appManifest.DeployManifestPath ?? "");
			root.SetAttribute("assembly", appManifest.Dependency.AssemblyPath ?? "");
			foreach (CachedDataHostItem hostItem in cachedData.HostItems)
			{
				XmlElement hostElement = xml.CreateElement("hostItem");
				hostElement.SetAttribute("id", hostItem.Id);
				root.AppendChild(hostElement);
				foreach (CachedDataItem item in hostItem.CachedData)
				{
					XmlElement itemElement = xml.CreateElement("item");
					itemElement.SetAttribute("id", item.Id);
					itemElement.SetAttribute("type", item.DataType);
					if (item.Xml != null) itemElement.SetAttribute("value", item.Xml);
					hostElement.AppendChild(itemElement);
				}
			}
			byte[] trailer = Encoding.UTF8.GetBytes(xml.OuterXml);
			byte[] bytes = new byte[content.Length + Marker.Length + trailer.Length];
			content.CopyTo(bytes, 0);
			Marker.CopyTo(bytes, content.Length);
			trailer.CopyTo(bytes, content.Length + Marker.Length);
			return bytes;
		}
	}
}
