// Stands in for WCF RIA Services' WebContextBase: the application-wide context.
namespace System.ServiceModel.DomainServices.Client.ApplicationServices
{
    public abstract class WebContextBase
    {
        private static WebContextBase current;

        // The context registers itself; the app keeps it for its lifetime.
        protected WebContextBase()
        {
            current = this;
        }

        public static WebContextBase Current
        {
            get
            {
                return current ?? throw new InvalidOperationException("No WebContext has been registered.");
            }
        }
    }
}
