/*
 * Passes the text about to be saved to saving handlers, which may replace it; the save then writes
 * whatever TextToSave holds.
 */
using System;

namespace ASPhere.Files.DocumentFiles
{
    public class DocumentFileSavingEventArgs : EventArgs
    {
        private string m_TextToSave;

        public string TextToSave
        {
            get
            {
                return m_TextToSave;
            }
            set
            {
                m_TextToSave = value;
            }
        }

        public DocumentFileSavingEventArgs(string text)
        {
            m_TextToSave = text;
        }
    }
}
