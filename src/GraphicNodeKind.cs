/*
 * Serializable enum that separates two node kinds: Bubble and Text.
 */
using System;

namespace ASPhere
{
    [Serializable]
    public enum GraphicNodeKind
    {
        Bubble, Text
    }
}
