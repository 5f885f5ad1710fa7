/*
 * Lists five attribute value kinds: Int, String, Hash, TimeSpan and FilePath.
 */
using System;

namespace ASPhere
{
    public enum AttributeType
    {
        Int, String, Hash, TimeSpan, FilePath
    }
}
