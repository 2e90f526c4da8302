/*
 * Turns on Friendly URLs routing, so pages can be requested without their .aspx extension.
 */
using Microsoft.AspNet.FriendlyUrls;
using System.Web.Routing;

namespace TreeGridSample
{
    public static class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.EnableFriendlyUrls();
        }
    }
}
