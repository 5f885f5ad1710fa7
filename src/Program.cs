using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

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
			InitializeReference();

			Application.Run(new MainForm());
			ShuttingDown = true;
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
