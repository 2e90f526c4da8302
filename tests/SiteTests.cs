using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace TreeGridSample.Tests
{
    public class SiteTests : IClassFixture<Site>
    {
        private readonly HttpClient client;

        public SiteTests(Site site)
        {
            client = site.Client;
        }

        private static IEnumerable<JsonElement> Rows(JsonElement records) =>
            records.ValueKind == JsonValueKind.Null ? Enumerable.Empty<JsonElement>()
                : records.EnumerateArray().SelectMany(r => new[] { r }.Concat(Rows(r.GetProperty("Children"))));

        private static JsonElement GridData(string page)
        {
            int start = page.IndexOf("id=\"Treegrid_data\">") + "id=\"Treegrid_data\">".Length;
            return JsonDocument.Parse(page.Substring(start, page.IndexOf("</script>", start) - start)).RootElement;
        }

        private Task<HttpResponseMessage> CallPageMethod(string name) =>
            client.PostAsync("Default.aspx/" + name, new StringContent("{}", Encoding.UTF8, "application/json"));

        [Fact]
        public async Task PageBindsTheTwoLevelPlan()
        {
            string page = await client.GetStringAsync("");
            var data = GridData(page);
            Assert.Equal(data.GetRawText(), GridData(await client.GetStringAsync("Default.aspx")).GetRawText());
            Assert.Equal(new[] { 1, 5, 10 }, data.EnumerateArray().Select(p => p.GetProperty("Id").GetInt32()));
            Assert.Equal(new[] { 3, 4, 5 }, data.EnumerateArray().Select(p => p.GetProperty("Children").GetArrayLength()));
            var rows = Rows(data).ToList();
            Assert.Equal(Enumerable.Range(1, 15), rows.Select(r => r.GetProperty("Id").GetInt32()));
            Assert.Equal("03/09/2014", rows[9].GetProperty("StartDate").GetString());
            Assert.Equal("03/9/2014", rows[10].GetProperty("StartDate").GetString());
        }

        [Fact]
        public async Task RefreshGetsTheFourLevelPlanThroughThePageMethod()
        {
            string page = await client.GetStringAsync("Default.aspx");
            Assert.Contains("ModifiedData:function", page);
            Assert.Contains("PageMethods.ModifiedData(", page);

            var response = await CallPageMethod("ModifiedData");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            string d = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("d").GetString();
            var plan = JsonDocument.Parse(d).RootElement;
            var root = Assert.Single(plan.EnumerateArray());
            var phases = root.GetProperty("Children").EnumerateArray().ToList();
            Assert.Equal(new[] { "Phase 1", "Phase 2", "Phase 3" }, phases.Select(p => p.GetProperty("Name").GetString()));
            foreach (var phase in phases)
            {
                var module = Assert.Single(phase.GetProperty("Children").EnumerateArray());
                Assert.Equal(6, module.GetProperty("Children").GetArrayLength());
            }
            var rows = Rows(plan).ToList();
            Assert.Equal(Enumerable.Range(1, 25), rows.Select(r => r.GetProperty("Id").GetInt32()));
            Assert.Equal(JsonValueKind.Null, rows[8].GetProperty("PercentDone").ValueKind);
            Assert.Equal(JsonValueKind.Null, rows[8].GetProperty("Children").ValueKind);
            Assert.All(rows, r => Assert.Equal(JsonValueKind.Null, r.GetProperty("Predescessor").ValueKind));
        }

        [Fact]
        public async Task UnknownPageMethodFails()
        {
            Assert.Equal(HttpStatusCode.InternalServerError, (await CallPageMethod("NoSuchMethod")).StatusCode);
        }

        [Fact]
        public async Task FriendlyUrlReachesThePageAndOnlyAPage()
        {
            var response = await client.GetAsync("Default");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("id=\"Treegrid_data\"", await response.Content.ReadAsStringAsync());
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("NoSuchPage")).StatusCode);
        }

        [Fact]
        public async Task BundlesJoinTheirFilesInTheOrderListed()
        {
            string scripts = Path.Combine(Site.Root, "src", "Scripts");
            var files = new Dictionary<string, string>
            {
                ["WebForms/WebForms.js"] = "var first;",
                ["WebForms/Focus.js"] = "var second;",
                ["modernizr-2.6.2.js"] = "var modernizr;",
                ["other.js"] = "var other;",
            };
            bool created = !Directory.Exists(scripts);
            Directory.CreateDirectory(Path.Combine(scripts, "WebForms"));
            try
            {
                foreach (var file in files)
                    File.WriteAllText(Path.Combine(scripts, file.Key), file.Value);
                var webForms = await client.GetAsync("bundles/WebFormsJs");
                Assert.Equal("text/javascript", webForms.Content.Headers.ContentType.MediaType);
                Assert.Equal("var first;\nvar second;\n", await webForms.Content.ReadAsStringAsync());
                Assert.Equal("var modernizr;\n", await client.GetStringAsync("bundles/modernizr"));
                Assert.Equal("", await client.GetStringAsync("bundles/MsAjaxJs"));
                Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("bundles/NoSuchBundle")).StatusCode);
            }
            finally
            {
                foreach (var file in files.Keys)
                    File.Delete(Path.Combine(scripts, file));
                if (created)
                    Directory.Delete(scripts, true);
            }
        }
    }
}
