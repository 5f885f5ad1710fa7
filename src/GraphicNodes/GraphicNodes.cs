/*
 * Wraps document elements for a graphical tree and draws them. GraphicElementInfo records an
 * element, its display text and a depth taken from the element's output path. NodesUtility counts
 * every descendant of a node recursively. It also paints a node, according to its NodeStyle,
 * either as a rounded gradient box with a border and inset text or as bare text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using System.Drawing.Drawing2D;

using ASPhere.Files.DocumentFiles;

namespace ASPhere.GraphicNodes
{
	public class GraphicElementInfo : GraphicNodeInfo
	{
		public readonly ElementInfo Element;

		private Boolean wrongVersion;
		public Boolean WrongVersion
		{
			get { return this.wrongVersion; }
			set { this.wrongVersion = value; }
		}

		private Boolean collapsed;
		public Boolean Collapsed
		{
			get { return this.collapsed; }
			set { this.collapsed = value; }
		}

		private Int32 level;
		public Int32 Level
		{
			get { return this.level; }
		}

		public GraphicElementInfo( ElementInfo el )
			: base( el )
		{
			this.Text = el.Name;
			this.Element = el;

			// Depth is the number of backslash-separated segments minus one, so "a\b\c" gives 2
			// and a path without backslashes gives 0.
			this.level = el.OutputElement.GetPath().Split( '\\' ).Length - 1;
		}
	}

	internal static class NodesUtility
	{
		/// <summary>
		/// Counts descendants only, not the node itself: two children, one of them with three
		/// children of its own, give 2 + 3 = 5.
		/// </summary>
		public static Int32 GetTotalChildrenCount( GraphicElementInfo parent )
		{
			var count = 0;
			NodesUtility.GetChildrenCount( parent.Element, ref count );

			return count;
		}
		private static void GetChildrenCount( ElementInfo parent, ref Int32 count )
		{
			count += parent.Children.Count;

			foreach ( var child in parent.Children )
			{
				NodesUtility.GetChildrenCount( child, ref count );
			}
		}

		public static void DrawNode( Graphics gr, Rectangle rect, ElementInfo node, Point scrollPos, NodeStyle style )
		{
			// The corner radius is capped at 10 and at just under half the height: height 30 gives
			// 10, and height 12 gives 5.
			var radius = Math.Min( 10, rect.Height / 2 - 1 );

			var sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Center;

			if ( style.NodeKind == GraphicNodeKind.Bubble )
			{
				using ( var fillBrush = new LinearGradientBrush( rect.Location, new Point( rect.X, rect.Y + rect.Height ), style.FillColor1, style.FillColor2 ) )
				{
					var gp = new GraphicsPath();
					gp.AddLine( rect.X + rect.Width - 1 - radius, rect.Y, rect.X + radius, rect.Y );
					gp.AddArc( rect.X, rect.Y, 2 * radius, 2 * radius, 270, -90 );
					gp.AddLine( rect.X, rect.Y + radius, rect.X, rect.Y + rect.Height - 1 - radius );
					gp.AddArc( rect.X, rect.Y + rect.Height - 1 - 2 * radius, 2 * radius, 2 * radius, 180, -90 );
					gp.AddLine( rect.X + radius, rect.Y + rect.Height - 1, rect.X + rect.Width - 1 - radius, rect.Y + rect.Height - 1 );
					gp.AddArc( rect.X + rect.Width - 1 - 2 * radius, rect.Y + rect.Height - 1 - 2 * radius, 2 * radius, 2 * radius, 90, -90 );
					gp.AddLine( rect.X + rect.Width - 1, rect.Y + rect.Height - 1 - radius, rect.X + rect.Width - 1, rect.Y + radius );
					gp.AddArc( rect.X + rect.Width - 1 - 2 * radius, rect.Y, 2 * radius, 2 * radius, 0, -90 );

					gr.FillPath( fillBrush, gp );

					using ( var borderPen = new Pen( style.BorderColor, 2f ) )
					{
						gr.DrawPath( borderPen, gp );
					}
					gp.Dispose();

					// rect is a copy, so shrinking it by 2 pixels per side and shifting it by
					// scrollPos affect only where the text goes, not the drawn path or the
					// caller's rectangle.
					rect.Inflate( -2, -2 );
					rect.Offset( scrollPos );
					TextRenderer.DrawText( gr, node.Name, style.Font, rect, style.FontColor, TextFormatFlags.VerticalCenter );
				}
			}
			else
			{
				rect.Offset( scrollPos );
				TextRenderer.DrawText( gr, node.Name, style.Font, rect.Location, style.FontColor, TextFormatFlags.Default );
			}
			sf.Dispose();
		}
	}
}
