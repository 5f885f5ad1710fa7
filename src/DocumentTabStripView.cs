/*
 * Serializable enum with three views: CodeEditorView, DesignView and BothView.
 */
using System;

namespace ASPhere
{
    [Serializable]
    public enum DocumentTabStripView
    {
        CodeEditorView, DesignView, BothView
    }
}
