namespace ASPhere.Controls.ColorPickers
{
    /// <summary>
    /// Styles (frame around) ToolStripColorPickerButton.
    /// </summary>
    public enum ToolStripColorPickerDisplayType
    {
        /// <summary>
        /// Image display, border when color is selected.
        /// </summary>
        NormalImage,

        /// <summary>
        /// Image and text box that shows the color name, border when color is selected.
        /// </summary>
        NormalImageAndText,

        /// <summary>
        /// Color that is in the Image displayed on ToolStripItem followed by
        /// Border and underline using selected color, no background.
        /// </summary>
        UnderLineAndImage,

        /// <summary>
        /// Text box that shows selected color name at the middle of
        /// Border and underline using selected color, no background.
        /// </summary>
        UnderLineAndText,

        /// <summary>
        /// Image and text box that shows the color name at the middle of
        /// Border and underline using selected color, no background.
        /// </summary>
        UnderLineTextAndImage,

        /// <summary>
        /// Border and underline using selected color, no background.
        /// </summary>
        UnderLineOnly,

        /// <summary>
        /// Image transparent, no border.
        /// </summary>
        None,

        /// <summary>
        /// No Image, text box that shows only selected color name, no border.
        /// </summary>
        Text,
    }
}
