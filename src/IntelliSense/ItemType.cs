using System;

namespace ASPhere.IntelliSense
{
	/// <summary>
	/// The enum is stored as a byte, so values follow declaration order from zero. Reordering or
	/// inserting members changes the stored numbers of every later member. Append new members at
	/// the end if numbers are kept anywhere.
	/// </summary>
	public enum ItemType : byte
	{
		/// <summary>
		/// Attribute
		/// </summary>
		Attribute,
		/// <summary>
		/// Attribute value, needs <see cref="IntelliItem.Name"/> set with name of the attribute, 
		/// otherwise results in invalid xml.
		/// </summary>
		AttributeValue,
		/// <summary>
		/// CDATA section
		/// </summary>
		CDataSection,
		/// <summary>
		/// XML Comment
		/// </summary>
		Comment,
		/// <summary>
		/// Empty element
		/// </summary>
		Element,
		/// <summary>
		/// Empty element closed
		/// </summary>
		ElementClosed,
		/// <summary>
		/// Empty element closed with at least one attribute
		/// </summary>
		ElementClosedWithAttrib,
		/// <summary>
		/// Element with one or more attributes
		/// </summary>
		ElementWithAttrib,
		/// <summary>
		/// Closing element of partner item
		/// </summary>
		ElementClosingTag,
		/// <summary>
		/// Instrucion to Xml parser
		/// </summary>
		XmlInstruction
	}
}
