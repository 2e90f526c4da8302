/*
 * Registers nothing: RegisterOpenAuth has an empty body and adds no providers.
 */
using Microsoft.AspNet.FriendlyUrls;
using System.Web.Routing;

namespace TreeGridSample
{
    internal static class AuthConfig
    {
        public static void RegisterOpenAuth()
        {
            
        }
    }
}
