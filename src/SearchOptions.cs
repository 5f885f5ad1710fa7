/*
 * Bit flags that choose search targets and case handling; they combine with bitwise OR, and None
 * is zero.
 */
using System;
using System.Windows.Forms;

using ASPhere.Xml;

namespace ASPhere
{
    [Flags]
    public enum SearchOptions
    {
        None = 0,
        IgnoreCase = 1,
        ElementName = 2,
        ElementDescription = 4,
        AttributeName = 8,
        AttributeDescription = 16
    }
}
