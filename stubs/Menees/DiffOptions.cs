// Stand-in for the Menees diff library (Menees.DiffUtils.Controls.DiffOptions): a small working replacement written for the program; not the original.
using System.Drawing;
using System.Xml;

namespace Menees.DiffUtils.Controls
{
	/// <summary>
	/// The shared diff settings, kept in memory for the life of the process.
	/// </summary>
	public sealed class DiffOptions
	{
		private static readonly DiffOptions instance = new DiffOptions();

		private bool binaryCompare;
		private int binaryCompareSize = 8;
		private bool ignoreCase;
		private bool ignoreWhitespace;
		private bool treatDataAsXml;
		private HashType hashType = HashType.HashCode;
		private WhitespaceHandling xmlWhitespaceHandling = WhitespaceHandling.All;
		private Color deletedColor = Color.FromArgb(255, 192, 192);
		private Color insertedColor = Color.FromArgb(192, 255, 192);
		private Color changedColor = Color.FromArgb(192, 192, 255);
		private bool hatchDeadSpace;
		private bool autoGoToFirstDiff = true;
		private bool useTranslucentOverview;
		private bool showWhitespaceInLineDiff = true;
		private bool showChangesAsDeletesAndInserts;

		private DiffOptions()
		{
		}

		public static DiffOptions Instance
		{
			get { return instance; }
		}

		// The settings live in memory only and nothing listens for their changes, so there is
		// nothing to save or announce when an update ends: the pair only brackets the writes.
		public void BeginUpdate()
		{
		}

		public void EndUpdate()
		{
		}

		public bool BinaryCompare
		{
			get { return binaryCompare; }
			set { binaryCompare = value; }
		}

		/// <summary>
		/// Size, 1 to 31, of the blocks compared in a binary comparison.
		/// </summary>
		public int BinaryCompareSize
		{
			get { return binaryCompareSize; }
			set { binaryCompareSize = value; }
		}

		public bool IgnoreCase
		{
			get { return ignoreCase; }
			set { ignoreCase = value; }
		}

		public bool IgnoreWhitespace
		{
			get { return ignoreWhitespace; }
			set { ignoreWhitespace = value; }
		}

		public bool TreatDataAsXml
		{
			get { return treatDataAsXml; }
			set { treatDataAsXml = value; }
		}

		public HashType HashType
		{
			get { return hashType; }
			set { hashType = value; }
		}

		public WhitespaceHandling XMLWhitespaceHandling
		{
			get { return xmlWhitespaceHandling; }
			set { xmlWhitespaceHandling = value; }
		}

		public Color DeletedColor
		{
			get { return deletedColor; }
			set { deletedColor = value; }
		}

		public Color InsertedColor
		{
			get { return insertedColor; }
			set { insertedColor = value; }
		}

		public Color ChangedColor
		{
			get { return changedColor; }
			set { changedColor = value; }
		}

		public bool HatchDeadSpace
		{
			get { return hatchDeadSpace; }
			set { hatchDeadSpace = value; }
		}

		public bool AutoGoToFirstDiff
		{
			get { return autoGoToFirstDiff; }
			set { autoGoToFirstDiff = value; }
		}

		public bool UseTranslucentOverview
		{
			get { return useTranslucentOverview; }
			set { useTranslucentOverview = value; }
		}

		public bool ShowWhitespaceInLineDiff
		{
			get { return showWhitespaceInLineDiff; }
			set { showWhitespaceInLineDiff = value; }
		}

		public bool ShowChangesAsDeletesAndInserts
		{
			get { return showChangesAsDeletesAndInserts; }
			set { showChangesAsDeletesAndInserts = value; }
		}
	}
}
