using System;
using System.Drawing;
using System.Windows.Forms;

namespace ASPhere.Controls {
    /// <summary>
    /// Like a regular ToolStripTextBox; but with searchbox functionality: When the user
    /// clicks into the box, the search-text disappears (is cleared).
    /// When the user leaves and the box contains no text, the search-text is shown.
    /// The class has a IsSearchTextDisplayed property so the user can better distinguish
    /// search-text from actual text by using the property (important when search-text is 
    /// string.Empty!!).
    /// An italic DimGray font and the default font/color display the search text
    /// and the normal text respectively.
    /// </summary>
	public class ToolStripSearchTextBox : ToolStripTextBox {
		/// <summary>
		/// Placeholder shown while the box is empty and unfocused.
		/// </summary>
		const string SEARCH_TEXT = "Search";
		///<summary>
		/// Checks if the search-text is displayed or if the user has
		/// put text in the box.
		/// By using this method you can better distinguish between real
		/// text and search-text.
		///</summary>
		public bool IsSearchTextDisplayed {
			get {
				return isSearchTextDisplayed;
			}
			set {
				isSearchTextDisplayed = value;
			}
		}
		
		///<summary>
		/// Works just like the Text-property except it either 
		/// returns the entered text or string.Empty if the search-text
		/// is displayed.
		/// If you want to see if search-text is displayed ot not,
		/// use the 'IsSearchTextDisplayed'-property.
		///</summary>
		public new string Text {
			get {
				if (isSearchTextDisplayed)
					return string.Empty;
				return base.Text;
			}
			set {
                // don't do anything if the input string is equal to the current, as we would
                // immediatley set some text to be ignored, even though the text box has the 
                // focus
				// The flag is cleared first, so the change reaches listeners and shows as real text.
				if (value != base.Text) {
					isSearchTextDisplayed = false;
					base.Text = value;
				}
					
			}
		}
		bool isSearchTextDisplayed = true;
		
		// <summary>
		// Default constructor
		// </summary>
		public ToolStripSearchTextBox(): base() {
			Text = SEARCH_TEXT;
			// The Text setter cleared the flag, so it is set back to mark the constructor's text
			// as a placeholder, which is shown dim and italic.
			isSearchTextDisplayed = true;
			SetStyle();
		}

		protected override void OnEnter(System.EventArgs e) {
			if (isSearchTextDisplayed) {
				// The flag is still true during this change, so the resulting TextChanged is not
				// passed on to listeners.
				base.Text = "";
				isSearchTextDisplayed = false;
			}
			base.OnEnter (e);
		}
		
		protected override void OnLeave(System.EventArgs e) {
			// The flag is false here after OnEnter, so this tests the user's own text.
			if (Text == "") {
				// The flag is set before base.Text so the TextChanged that follows is swallowed.
				isSearchTextDisplayed = true;
				base.Text = SEARCH_TEXT;
				SetStyle();
			}
			base.OnLeave (e);
		}

		protected override void OnTextChanged(System.EventArgs e) {
			SetStyle();
			// Listeners only see changes to real text, never to the placeholder.
			if (!isSearchTextDisplayed)
				base.OnTextChanged(e);
		}
		
		private void SetStyle() {
			ForeColor = isSearchTextDisplayed ? Color.DimGray : SystemColors.WindowText;
			// A new Font is built from the current one only when the style changes.
			FontStyle style = isSearchTextDisplayed ? FontStyle.Italic : FontStyle.Regular;
			if (Font.Style != style)
				Font = new Font(Font, style);
		}
	}
}
