using System;
using Microsoft.Win32;

namespace ASPhere.FileAssociations
{
	/// <summary>
	/// Reads the file type registrations kept under HKEY_CLASSES_ROOT.
	/// </summary>
	public class FileAssociations
	{
		/// <summary>
		/// True when the default value of the extension's key names the info's program
		/// identifier; false when the key is missing or names another program.
		/// </summary>
		public static bool IsAssociated(IFileAssociationInfo info)
		{
			using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(info.Extension))
			{
				if (key == null)
					return false;

				// Program identifiers are compared without case, as the registry compares names.
				return string.Equals(key.GetValue(string.Empty) as string, info.Identifier, StringComparison.OrdinalIgnoreCase);
			}
		}
	}
}
