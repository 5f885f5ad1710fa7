using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;

namespace ASPhere
{
	/// <summary>
	/// The program's settings. Each value is kept as text in an XML file in the user's application
	/// data folder and turned into the asked type by that type's TypeConverter on every read, so a
	/// read never hands out an object that another caller holds. Keys missing from the user's file
	/// take their values from the defaults embedded in the program (DefaultSettings.xml).
	/// </summary>
	public class XmlSettings
	{
		private static XmlSettings instance;

		private readonly string path;
		private readonly Dictionary<string, string> defaults = new Dictionary<string, string>();
		private readonly Dictionary<string, string> values = new Dictionary<string, string>();
		private int updateCount;

		/// <summary>
		/// Raised after changed settings are written to the file.
		/// </summary>
		public event EventHandler SettingsSaving;

		public static XmlSettings Instance
		{
			get
			{
				if (instance == null)
					instance = new XmlSettings(System.IO.Path.Combine(
						Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ASPhere", "settings.xml"));
				return instance;
			}
		}

		internal XmlSettings(string path)
		{
			this.path = path;
			using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("ASPhere.DefaultSettings.xml"))
				Read(s, defaults);
			if (File.Exists(path))
				using (Stream s = File.OpenRead(path))
					Read(s, values);
		}

		private static void Read(Stream stream, Dictionary<string, string> target)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			foreach (XmlElement el in doc.DocumentElement.SelectNodes("setting"))
				target[el.GetAttribute("name")] = el.InnerText;
		}

		public object GetObjectValue(string name, Type type)
		{
			string text;
			if (!values.TryGetValue(name, out text) && !defaults.TryGetValue(name, out text))
				throw new ArgumentException("Unknown setting: " + name, "name");
			return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
		}

		public bool GetBoolValue(string name)
		{
			return (bool)GetObjectValue(name, typeof(bool));
		}

		public int GetIntValue(string name)
		{
			return (int)GetObjectValue(name, typeof(int));
		}

		public void SetObjectValue(string name, object value)
		{
			values[name] = value == null ? "" : TypeDescriptor.GetConverter(value).ConvertToInvariantString(value);
			if (updateCount == 0)
				Save();
		}

		public void SetBoolValue(string name, bool value)
		{
			SetObjectValue(name, value);
		}

		public void SetIntValue(string name, int value)
		{
			SetObjectValue(name, value);
		}

		/// <summary>
		/// Brings every setting back to its default.
		/// </summary>
		public void Reset()
		{
			values.Clear();
			Save();
		}

		/// <summary>
		/// Holds back writing the file until the matching EndUpdate.
		/// </summary>
		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			if (updateCount > 0 && --updateCount == 0)
				Save();
		}

		private void Save()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("settings");
			doc.AppendChild(root);
			foreach (KeyValuePair<string, string> pair in values)
			{
				XmlElement el = doc.CreateElement("setting");
				el.SetAttribute("name", pair.Key);
				el.InnerText = pair.Value;
				root.AppendChild(el);
			}
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
			doc.Save(path);

			if (SettingsSaving != null)
				SettingsSaving(this, EventArgs.Empty);
		}
	}
}
