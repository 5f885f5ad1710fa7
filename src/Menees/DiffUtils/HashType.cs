using System;

namespace Menees.DiffUtils
{
	/// <summary>
	/// Defines the type of hash to use for DiffList.
	/// </summary>
	public enum HashType
	{
		/// <summary>
		/// Use the normal Object.GetHashCode()
		/// </summary>
		HashCode = 0,

		/// <summary>
		/// Use a CRC32 implementation to create a hash code.
		/// </summary>
		CRC32 = 1,

		/// <summary>
		/// Make a unique hash code when an object hash is needed using the object index as the hash.
		/// </summary>
		Unique = 2
	}
}
