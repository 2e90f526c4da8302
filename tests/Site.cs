using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TreeGridSample.Tests
{
    /// <summary>The site, started with the project's start script on free loopback ports.</summary>
    public sealed class Site : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly HttpClient Client;
        private readonly Process process;
        private readonly StringBuilder output = new StringBuilder();

        public Site()
        {
            int port = FreePort();
            var info = new ProcessStartInfo("bash", Path.Combine(Root, "start"))
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            info.Environment["PORT"] = port.ToString();
            info.Environment["FCGI_PORT"] = FreePort().ToString();
            process = Process.Start(info);
            process.OutputDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            Client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:" + port + "/"), Timeout = TimeSpan.FromMinutes(3) };
            // The first request compiles the page, which takes a while.
            for (var deadline = DateTime.Now.AddMinutes(5); ; Thread.Sleep(1000))
            {
                if (process.HasExited || DateTime.Now > deadline)
                    throw new Exception("the site did not start:\n" + output);
                try
                {
                    if (Client.GetAsync("Default.aspx").Result.StatusCode == HttpStatusCode.OK)
                        break;
                }
                catch (AggregateException) { }
            }
        }

        public void Dispose()
        {
            // The start script stops nginx and the FastCGI server when it is asked to end.
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            if (!process.WaitForExit(20000))
                process.Kill(true);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static string FindRoot()
        {
            var dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "start")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }
}
