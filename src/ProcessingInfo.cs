/*
 * Empty NodeInfo subtype with only a parameterless constructor.
 */
namespace ASPhere
{
    public class ProcessingInfo : NodeInfo
    {
        public ProcessingInfo()
        {
        }
    }
}
