/*
 * Describes how a graph node is painted: two gradient fill colors, a border color, a font, a font
 * color and a node kind. Every static style property builds a new instance on each read, so
 * callers can change the result without affecting each other. ToString writes the six values in a
 * fixed order using invariant culture, and NodeStyleTypeConverter reads that text back.
 * ConvertToPlaceHolderStyle derives a faded variant of any style.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;

namespace ASPhere.GraphicNodes
{
	[Serializable]
	[TypeConverter( typeof( NodeStyleTypeConverter ) )]
	public class NodeStyle
	{
		private Color m_FillColor1;
		private Color m_FillColor2;
		private Color m_BorderColor;
		private GraphicNodeKind m_NodeKind;
		private Font m_Font;
		private Color m_FontColor;

		public static NodeStyle DefaultStyle
		{
			get
			{
				return new NodeStyle();
			}
		}

		public static NodeStyle DefaultSelectedStyle
		{
			get
			{
				var ns = new NodeStyle();
				// Only FillColor2 differs from the default, and at alpha 255 it is fully opaque,
				// where the default uses alpha 120.
				ns.FillColor2 = Color.FromArgb( 255, 206, 255, 158 );
				return ns;
			}
		}

		public static NodeStyle DefaultRootStyle
		{
			get
			{
				var ns = new NodeStyle();
				ns.FillColor2 = Color.LightSteelBlue;
				ns.BorderColor = Color.SteelBlue;
				ns.FontColor = Color.SteelBlue;
				return ns;
			}
		}

		public static NodeStyle DefaultNotFoundStyle
		{
			get
			{
				var ns = new NodeStyle();
				ns.BorderColor = Color.FromArgb( 255, 231, 87, 8 );
				ns.FillColor2 = Color.FromArgb( 120, 245, 165, 87 );
				ns.FontColor = Color.FromArgb( 255, 231, 87, 8 );
				return ns;
			}
		}

		public static NodeStyle DefaultNotFoundSelectedStyle
		{
			get
			{
				var ns = new NodeStyle();
				ns.BorderColor = Color.FromArgb( 255, 231, 87, 8 );
				ns.FillColor2 = Color.FromArgb( 255, 245, 165, 87 );
				ns.FontColor = Color.FromArgb( 255, 231, 87, 8 );
				return ns;
			}
		}

		public static NodeStyle DefaultNotFoundPlaceHolderStyle
		{
			get
			{
				var ns = new NodeStyle();
				// Equals DefaultNotFoundStyle passed through ConvertToPlaceHolderStyle: the border
				// and font alpha become 120, the fill alpha becomes 60, and the RGB values are
				// unchanged.
				ns.BorderColor = Color.FromArgb( 120, 231, 87, 8 );
				ns.FillColor2 = Color.FromArgb( 60, 245, 165, 87 );
				ns.FontColor = Color.FromArgb( 120, 231, 87, 8 );
				return ns;
			}
		}
		
		public static NodeStyle DefaultPlaceHolderStyle
		{
			get
			{
				var ns = new NodeStyle();
				// Same as DefaultStyle.ConvertToPlaceHolderStyle(): alphas of 120, 60 and 120 over
				// the default RGB values.
				ns.BorderColor = Color.FromArgb( 120, 88, 165, 43 );
				ns.FillColor2 = Color.FromArgb( 60, 206, 255, 158 );
				ns.FontColor = Color.FromArgb( 120, 88, 165, 43 );
				return ns;
			}
		}

		public Color FillColor1
		{
			get { return this.m_FillColor1; }
			set { this.m_FillColor1 = value; }
		}
		public Color FillColor2
		{
			get { return this.m_FillColor2; }
			set { this.m_FillColor2 = value; }
		}
		public Color BorderColor
		{
			get { return this.m_BorderColor; }
			set { this.m_BorderColor = value; }
		}
		public Font Font
		{
			get { return this.m_Font; }
			set { this.m_Font = value; }
		}
		public GraphicNodeKind NodeKind
		{
			get { return this.m_NodeKind; }
			set { this.m_NodeKind = value; }
		}
		public Color FontColor
		{
			get { return this.m_FontColor; }
			set { this.m_FontColor = value; }
		}

		/// <summary>
		/// NodeKind stays at the enum's zero value.
		/// </summary>
		public NodeStyle()
		{
			this.m_FillColor1 = Color.White;
			this.m_FillColor2 = Color.FromArgb( 120, 206, 255, 158 );
			this.m_Font = new Font( FontFamily.GenericMonospace, 8.0f );
			this.m_BorderColor = Color.FromArgb( 255, 88, 165, 43 );
			this.m_FontColor = Color.FromArgb( 255, 88, 165, 43 );
		}

		/// <summary>
		/// Copies every field, but the Font reference is shared with the source, not cloned.
		/// </summary>
		public NodeStyle( NodeStyle ns )
		{
			this.m_BorderColor = ns.BorderColor;
			this.m_FillColor1 = ns.FillColor1;
			this.m_FillColor2 = ns.FillColor2;
			this.m_Font = ns.Font;
			this.m_FontColor = ns.FontColor;
			this.m_NodeKind = ns.NodeKind;
		}

		public override string ToString()
		{
			var cc = new ColorConverter();
			var fc = new FontConverter();

			// The order is FillColor1, FillColor2, BorderColor, Font, FontColor, NodeKind,
			// separated by "; ", which is the positional order NodeStyleTypeConverter.ConvertFrom
			// expects.
			return string.Format( "{0}; {1}; {2}; {3}; {4}; {5}", cc.ConvertToString( null, CultureInfo.InvariantCulture, this.m_FillColor1 ), cc.ConvertToString( null, CultureInfo.InvariantCulture, this.m_FillColor2 ), cc.ConvertToString( null, CultureInfo.InvariantCulture, this.m_BorderColor ), fc.ConvertToString( null, CultureInfo.InvariantCulture, this.m_Font ), cc.ConvertToString( null, CultureInfo.InvariantCulture, this.m_FontColor ), this.m_NodeKind );
		}

		public NodeStyle ConvertToPlaceHolderStyle()
		{
			// Keeps the RGB values and replaces alpha outright rather than scaling it: 60 for the
			// fill, 120 for the border and font. A border of (255, 88, 165, 43) becomes (120, 88,
			// 165, 43). FillColor1, Font and NodeKind carry over unchanged.
			return new NodeStyle( this )
			{
				FillColor2 = Color.FromArgb( 60, this.m_FillColor2 ),
				BorderColor = Color.FromArgb( 120, this.m_BorderColor ),
				FontColor = Color.FromArgb( 120, this.m_FontColor )
			};
		}
	}
}
