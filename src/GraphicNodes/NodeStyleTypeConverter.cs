/*
 * Lets a NodeStyle be edited and stored as text. Conversion to a string defers to
 * NodeStyle.ToString. Conversion from a string splits it on semicolons and fills the fields by
 * position over a copy of the default style. Other types go to the base TypeConverter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace ASPhere.GraphicNodes
{
	public class NodeStyleTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			if ( sourceType == typeof( String ) )
			{
				return true;
			}
			return base.CanConvertFrom( context, sourceType );
		}

		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			if ( destinationType == typeof( String ) )
			{
				return true;
			}

			return base.CanConvertTo( context, destinationType );
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == typeof( String ) )
			{
				return value.ToString();
			}
			return base.ConvertTo( context, culture, value, destinationType );
		}

		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			if ( value is String )
			{
				var cc = new ColorConverter();
				var fc = new FontConverter();

				var items = ( ( String )value ).Split( ';' );
				// Missing trailing items keep their default values, so "White;Red" sets only the
				// two fill colors.
				var ns = new NodeStyle( NodeStyle.DefaultStyle );

				try
				{
					if ( items.Length > 0 )
					{
						ns.FillColor1 = ( Color )cc.ConvertFrom( null, CultureInfo.InvariantCulture, items[ 0 ] );
					}
					if ( items.Length > 1 )
					{
						ns.FillColor2 = ( Color )cc.ConvertFrom( null, CultureInfo.InvariantCulture, items[ 1 ] );
					}
					if ( items.Length > 2 )
					{
						ns.BorderColor = ( Color )cc.ConvertFrom( null, CultureInfo.InvariantCulture, items[ 2 ] );
					}
					if ( items.Length > 3 )
					{
						ns.Font = ( Font )fc.ConvertFromString( null, CultureInfo.InvariantCulture, items[ 3 ] );
					}
					if ( items.Length > 4 )
					{
						ns.FontColor = ( Color )cc.ConvertFrom( null, CultureInfo.InvariantCulture, items[ 4 ] );
					}
					if ( items.Length > 5 )
					{
						// Enum.Parse expects a GraphicNodeKind name, as ToString writes it, or its
						// number.
						ns.NodeKind = ( GraphicNodeKind )Enum.Parse( typeof( GraphicNodeKind ), items[ 5 ] );
					}

					return ns;
				}
				catch ( Exception )
				{
					// Any failure in a single item, whether a color, the font or the kind,
					// surfaces as a plain InvalidCastException. The original exception is dropped
					// and no partial style is returned.
					throw ( new InvalidCastException() );
				}
			}
			return base.ConvertFrom( context, culture, value );
		}

	}
}
