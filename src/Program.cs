using System;
using System.Windows.Forms;

using ASPhere.Forms;

namespace ASPhere
{
	public static class Program
	{
		/// <summary>
		/// Set when the program ends, so that calls marshalled to the UI thread are dropped.
		/// </summary>
		public static bool ShuttingDown;

		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Marshaling.Initialize();

			Application.Run(new MainForm());
			ShuttingDown = true;
		}
	}
}
