using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using ASPhere.Forms;
using ASPhere.Interop;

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
			// A running program takes the request, and this one ends.
			ASPhereServer server = InterProcessClient.ConnectToServer();
			if (server != null)
			{
				switch (args.Length > 0 ? args[0] : string.Empty)
				{
					case "-newconfig": server.NewConfigDocument(); break;
					case "-newxml": server.NewXmlDocument(); break;
					case "-newtext": server.NewTextDocument(); break;
					default: server.Activate(); break;
				}
				return;
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Marshaling.Initialize();
			InitializeReference();
			InterProcessServer.Instance.Initialize();

			Application.Run(new MainForm());
			ShuttingDown = true;
			InterProcessServer.Instance.Uninitialize();
		}

		/// <summary>
		/// Hands the reference document of web.config elements, shipped in the program, to the
		/// ReferenceDocumentManager before anything reads its Instance.
		/// </summary>
		internal static void InitializeReference()
		{
			XmlDocument reference = new XmlDocument();
			using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("ASPhere.reference.xml"))
				reference.Load(s);
			ReferenceDocumentManager.Initialize(reference);
		}
	}
}
