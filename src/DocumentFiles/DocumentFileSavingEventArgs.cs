/*
 * Event data for saving a document: holds the text to save, which TextToSave exposes for reading
 * and replacing.
 */
using System;

using ASPhere.DocumentFiles;

namespace ASPhere.DocumentFiles
{
    public class DocumentFileSavingEventArgs : EventArgs
    {
        string m_TextToSave;
        public string TextToSave 
        { 
            get { return m_TextToSave; } 
            set { m_TextToSave = value; }
        }

        public DocumentFileSavingEventArgs(string text)
        {
            m_TextToSave = text;
        }
    }
}
