// Stand-in for ASP.NET's bundling library (not served here): each bundle added to
// BundleTable.Bundles is served at its own URL, its files joined in the order they were included.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Routing;

namespace System.Web.Optimization
{
    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }

    public class BundleCollection
    {
        /// <summary>Routes the bundle's virtual path, "~/bundles/x", to the bundle.</summary>
        public void Add(Bundle bundle)
        {
            RouteTable.Routes.Add(new Route(bundle.Path.Substring(2), bundle));
        }
    }

    public class Bundle : IRouteHandler, IHttpHandler
    {
        private readonly List<string> includes = new List<string>();

        public Bundle(string virtualPath, string contentType)
        {
            Path = virtualPath;
            ContentType = contentType;
        }

        public string Path { get; }

        public string ContentType { get; }

        /// <summary>
        /// Virtual paths of files; a "*" in the file name takes every matching file of that folder.
        /// Files that are not there are left out.
        /// </summary>
        public Bundle Include(params string[] virtualPaths)
        {
            includes.AddRange(virtualPaths);
            return this;
        }

        public bool IsReusable => true;

        public IHttpHandler GetHttpHandler(RequestContext requestContext) => this;

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = ContentType;
            foreach (string virtualPath in includes)
            {
                int slash = virtualPath.LastIndexOf('/');
                string folder = context.Server.MapPath(virtualPath.Substring(0, slash + 1));
                string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, virtualPath.Substring(slash + 1)) : new string[0];
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string found in files)
                    context.Response.Write(File.ReadAllText(found) + "\n");
            }
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath, "text/javascript")
        {
        }
    }
}
