using System;

using ASPhere.Changeable;

namespace ASPhere
{
	/// <summary>
	/// What the program knows of one node of a document: its name, the description and versions
	/// that the reference gives it, and the element it belongs to.
	/// </summary>
	public abstract class NodeInfo : IChangeable
	{
		private string name;
		private string description = string.Empty;
		private string version = string.Empty;
		private ElementInfo parent;

		public event EventHandler<ChangeEventArgs> Changed;

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// The '|'-separated versions the node belongs to; empty for every version.
		/// </summary>
		public string Version
		{
			get { return version; }
			set { version = value; }
		}

		public ElementInfo Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		protected virtual void OnChanged(ChangeEventArgs e)
		{
			if (Changed != null)
				Changed(this, e);
		}
	}
}
