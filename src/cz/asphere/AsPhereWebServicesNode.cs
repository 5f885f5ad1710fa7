using System.Security.Permissions;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Description;
using System.Xml.Serialization;


namespace ASPhere.cz.asphere
{
    /// <summary>
    /// Represents the method that will handle the SendEmailCompleted event.
    /// </summary>
    /// <param name="sender">
    /// The source of the event.
    /// </param>
    /// <param name="e">
    /// A <see cref="AsyncCompletedEventArgs"/> that contains the event data.
    /// </param>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SendEmailCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);    
}
