using System.ComponentModel.DataAnnotations;
using System.ServiceModel.DomainServices.Client.ApplicationServices;

namespace EditingWithRowDetails
{
    // Application-wide context for the Silverlight client.
    public sealed class WebContext : WebContextBase
    {
        public WebContext()
        {
        }

        /// <summary>
        /// Gets the context instance for the running application.
        /// </summary>
        public static new WebContext Current
        {
            get
            {
                // The cast fails with an InvalidCastException if the registered context is of
                // another WebContextBase type.
                return (WebContext)WebContextBase.Current;
            }
        }
    }
}
