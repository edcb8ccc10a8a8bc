// Stand-in for the Office runtime's application manifest (Microsoft.VisualStudio.Tools.Applications.Runtime):
// plain value holders for the members that the setup helper and the report service call.
using System;
using System.Collections.Generic;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
	public class FourPartVersion
	{
		private readonly Version version;

		private FourPartVersion(Version version)
		{
			this.version = version;
		}

		public static FourPartVersion Parse(string value)
		{
			return new FourPartVersion(Version.Parse(value));
		}

		public override string ToString()
		{
			return version.ToString();
		}
	}

	public class AssemblyIdentity
	{
		public string Name { get; set; }
		public FourPartVersion Version { get; set; }
		public string PublicKeyToken { get; set; }
	}

	public class Dependency
	{
		private readonly AssemblyIdentity assemblyIdentity = new AssemblyIdentity();

		public string AssemblyPath { get; set; }
		public AssemblyIdentity AssemblyIdentity { get { return assemblyIdentity; } }
	}

	public class EntryPoint
	{
		public string ClassName { get; set; }
	}

	/// <summary>
	/// Raising Capacity adds empty entry points, so that [i] can be set up to the new capacity.
	/// </summary>
	public class EntryPointCollection
	{
		private readonly List<EntryPoint> entryPoints = new List<EntryPoint>();

		public int Count { get { return entryPoints.Count; } }

		public int Capacity
		{
			get { return entryPoints.Count; }
			set
			{
				while (entryPoints.Count < value) entryPoints.Add(new EntryPoint());
				if (entryPoints.Count > value) entryPoints.RemoveRange(value, entryPoints.Count - value);
			}
		}

		public EntryPoint this[int index] { get { return entryPoints[index]; } }
	}

	public class AppManifest
	{
		private readonly AssemblyIdentity identity = new AssemblyIdentity();
		private readonly Dependency dependency = new Dependency();
		private readonly EntryPointCollection entryPoints = new EntryPointCollection();

		public AssemblyIdentity Identity { get { return identity; } }
		public string DeployManifestPath { get; set; }
		public Dependency Dependency { get { return dependency; } }
		public EntryPointCollection EntryPoints { get { return entryPoints; } }
	}
}
