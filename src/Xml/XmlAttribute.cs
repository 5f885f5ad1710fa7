using System;

using ASPhere.Changeable;

namespace ASPhere.Xml
{
    /// <summary>
    /// An attribute of an element or processing instruction, kept as written: the whitespace
    /// before it, the name, the equal sign with any whitespace around it, the quote character and
    /// the raw value (entity references are not resolved).
    /// </summary>
    public class XmlAttribute : IChangeable
    {
        readonly string leadingWhitespace;
        string name;
        readonly string specialChars;
        readonly char quote;
        string value;

        public event EventHandler<ChangeEventArgs> Changed;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnChanged(new ChangeEventArgs(this));
            }
        }

        /// <summary>
        /// The raw text between the quotes.
        /// </summary>
        public string Value
        {
            get { return value; }
            set
            {
                this.value = value ?? String.Empty;
                OnChanged(new ChangeEventArgs(this));
            }
        }

        /// <summary>
        /// The whitespace that separates the attribute from what precedes it.
        /// </summary>
        internal string LeadingWhitespace
        {
            get { return leadingWhitespace; }
        }

        /// <summary>
        /// The equal sign with the whitespace around it.
        /// </summary>
        internal string SpecialChars
        {
            get { return specialChars; }
        }

        internal char Quote
        {
            get { return quote; }
        }

        public virtual int Length
        {
            get { return leadingWhitespace.Length + name.Length + specialChars.Length + value.Length + 2; }
        }

        /// <summary>
        /// A new attribute written as ' name="value"'.
        /// </summary>
        public XmlAttribute(string name, string value) : this(" ", name, "=", '"', value)
        {
        }

        internal XmlAttribute(string leadingWhitespace, string name, string specialChars, char quote, string value)
        {
            this.leadingWhitespace = leadingWhitespace;
            this.name = name;
            this.specialChars = specialChars;
            this.quote = quote;
            this.value = value ?? String.Empty;
        }

        protected virtual void OnChanged(ChangeEventArgs e)
        {
            if (Changed != null)
                Changed(this, e);
        }

        public override string ToString()
        {
            return leadingWhitespace + name + specialChars + quote + value + quote;
        }
    }
}
