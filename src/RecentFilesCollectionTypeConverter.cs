/*
 * Converts a RecentFilesCollection to and from one string. ConvertTo returns the collection's
 * ToString, which joins entries with "; ", and ConvertFrom splits such a string back at
 * semicolons. Each piece with a comma is cut at its first comma into a path and a trimmed alias
 * and added to a new collection.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ASPhere
{
	public class RecentFilesCollectionTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if(sourceType == typeof(string))
				return true;

			return base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if(destinationType == typeof(string))
				return true;

			return base.CanConvertTo(context, destinationType);
		}
		
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if(destinationType == typeof(string))
				return value.ToString();

			return base.ConvertTo(context, culture, value, destinationType);
		}
		
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Requires at least one character before a comma, so a piece such as "c" or ",x" is
			// skipped.
			const string REGEX_EXPR = ".+, ?.*";

			if(value is string)
			{
				RecentFilesCollection collection = new RecentFilesCollection();
				string input = (string) value;
				
				if(string.IsNullOrEmpty(input))
					return collection;

				int pos;
				Regex regex = new Regex(REGEX_EXPR);

				do
				{
					pos = input.IndexOf(';');

					// With no ';' left, the whole remainder is the last piece and pos of -1 ends
					// the loop; for "a, b; c" this yields path "a", alias "b".
					string nextRecentFile = pos != -1 ? input.Substring(0, pos) : input;

					if(regex.IsMatch(nextRecentFile))
					{
						int commaPos = nextRecentFile.IndexOf(',');

						string path = nextRecentFile.Substring(0, commaPos);
						string alias = nextRecentFile.Substring(commaPos + 1).Trim();

						RecentFileInfo rfi = new RecentFileInfo(path, alias);
						// Add enforces the collection's capacity of five, so entries after the
						// fifth are dropped.
						collection.Add(rfi);
						input = input.Substring(pos + 1).Trim();
					}
					else
						input = input.Substring(pos + 1).Trim();
				}
				while(pos != -1);

				return collection;
			}

			return base.ConvertFrom(context, culture, value);
		}
	}
}
