using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ASPhere.Forms;

namespace ASPhere.Utils
{
	public static class Utils
	{
		/// <summary>
		/// A name unique to this program and user, naming the channel and object that a second
		/// start uses to reach the running one.
		/// </summary>
		public static string InstanceString
		{
			get { return "ASPhere_" + Environment.UserName; }
		}

		/// <summary>
		/// The open main window, or null when there is none.
		/// </summary>
		public static MainForm FindMainForm()
		{
			foreach (Form form in Application.OpenForms)
			{
				MainForm mainForm = form as MainForm;
				if (mainForm != null)
					return mainForm;
			}
			return null;
		}

		/// <summary>
		/// True when either version is empty, else when the '|'-separated versions hold the
		/// current one.
		/// </summary>
		public static bool CheckVersion(string current, string versions)
		{
			if (string.IsNullOrEmpty(current) || string.IsNullOrEmpty(versions))
				return true;
			return Array.IndexOf(versions.Split('|'), current) >= 0;
		}

		/// <summary>
		/// Opens the address in the system's browser. Mono's shell execute finds xdg-open but
		/// doesn't start it, so that is started by name when the shell execute fails.
		/// </summary>
		public static void FollowLink(string url)
		{
			try
			{
				Process.Start(url);
			}
			catch (Win32Exception)
			{
				Process.Start("xdg-open", "\"" + url + "\"");
			}
		}

		/// <summary>
		/// Starts the file association helper beside the program with administrator rights.
		/// </summary>
		public static void StartPrivilegedExe(string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo(Path.Combine(Application.StartupPath, "FileAssociations.exe"), arguments);
			info.Verb = "runas";
			try
			{
				Process.Start(info);
			}
			catch (Win32Exception e)
			{
				MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Gives every line break in the text as "\r\n", the break the program writes.
		/// </summary>
		public static string ReplaceNewLineInString(string text)
		{
			return text.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", "\r\n");
		}

		public static string GetWhiteSpaceString(char c, int count)
		{
			return new string(c, Math.Max(count, 0));
		}

		public static string GetWhiteSpaceString(string s, int count)
		{
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < count; i++)
				builder.Append(s);
			return builder.ToString();
		}
	}
}
