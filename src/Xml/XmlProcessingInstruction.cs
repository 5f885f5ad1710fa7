/*
 * Processing-instruction node written as "<?name attributes?>"; its Length is name plus attributes
 * plus four delimiters, so "xml" alone gives 7.
 */
using System;

using ASPhere.Changeable;

namespace ASPhere.Xml
{
    public class XmlProcessingInstruction : XmlAttributeNode
    {
        public override int Length
        {
            get { return name.Length + AttributesTotalLength + 4; }
        }
        
        internal XmlProcessingInstruction(string name) : base(name)
        {
        }

        public override string ToString()
        {
            return String.Format("<?{0}{1}?>", name, GetAttributesString());
        }
    }
}
