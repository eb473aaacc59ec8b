// Stands in for the product backend the app calls (business API at FxApiUrl, error reports at RtuErrorReportUrl,
// charts and videos at ChartsUrl): a minimal API on 127.0.0.1 serving Data/*.json and storing what is posted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Logging;

namespace Navigator.Backend
{
    public static class BackendServer
    {
        public const string DefaultUrl = "http://127.0.0.1:5080";

        private const string TokenPrefix = "nav.";

        public static void Main(string[] args)
        {
            Create(args).Run();
        }

        /// <summary>
        /// Builds the server. It listens on --urls / ASPNETCORE_URLS, else on DefaultUrl, and stores
        /// posted data under BACKEND_DATA_DIR, else under a temp folder.
        /// </summary>
        public static WebApplication Create(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            {
                builder.WebHost.UseUrls(DefaultUrl);
            }
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);

            var storeDir = Environment.GetEnvironmentVariable("BACKEND_DATA_DIR");
            var data = new BackendData(Path.Combine(AppContext.BaseDirectory, "Data"),
                string.IsNullOrEmpty(storeDir) ? Path.Combine(Path.GetTempPath(), "navigator-backend") : storeDir);

            var app = builder.Build();
            app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(Path.Combine(data.DataDir, "static")) });
            MapRoutes(app, data);
            return app;
        }

        private static void MapRoutes(WebApplication app, BackendData data)
        {
            var types = new FileExtensionContentTypeProvider();
            string TypeOf(string name) => types.TryGetContentType(name, out var type) ? type : "application/octet-stream";
            IResult Json(JsonNode node) => Results.Content(node.ToJsonString(), "application/json");
            IResult NotFound(string what) => Results.Text(what + " not found", statusCode: 404);

            // Cold-start warm-ups (App.InitializeAzureFunctions) and the initializer.
            app.MapGet("/api/product/test", () => Results.Json("Ready"));
            app.MapGet("/api/product/details/JALBERIO/test/test", () => Results.Json("Ready"));
            app.MapGet("/api/initializer", () => Results.Json("Initialized"));

            app.MapPost("/api/login/sfdc/", async (HttpRequest request) =>
            {
                var form = request.HasFormContentType ? await request.ReadFormAsync() : null;
                string username = form?["username"], password = form?["password"];
                if (string.IsNullOrWhiteSpace(username) || string.IsNullOrEmpty(password))
                {
                    return Results.Text("Please enter your user name and password.", statusCode: 401);
                }
                var user = Convert.ToBase64String(Encoding.UTF8.GetBytes(username.Trim())).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                return Results.Json(TokenPrefix + user + "." + Guid.NewGuid().ToString("N"));
            });

            // True means the version asked is older than the newest one: the app must be updated.
            app.MapGet("/api/updateapp/{platform}/{version}", (string platform, string version) =>
            {
                var newest = data.Find("appversions.json", platform);
                if (newest == null)
                {
                    return NotFound("Platform " + platform);
                }
                if (!Version.TryParse(version, out var asked))
                {
                    return Results.Text("Invalid version " + version, statusCode: 400);
                }
                return Results.Text(Full(asked) < Full(Version.Parse((string)newest)) ? "true" : "false");
            });

            app.MapGet("/api/product/{serial}", (string serial) =>
            {
                var unit = data.FindUnit(serial);
                return unit == null ? NotFound("Serial number " + serial) : Json(unit);
            });

            app.MapGet("/api/product/details/{brandCode}/{model}/{fullModelNumber}", (string brandCode, string model, string fullModelNumber) =>
            {
                var details = data.Find("details.json", model);
                return details == null ? NotFound("Model " + model) : Json(details);
            });

            app.MapGet("/api/warranty/{serial}/{customerId?}", (string serial, string customerId) =>
            {
                var warranty = data.Find("warranty.json", serial);
                return warranty == null ? NotFound("Warranty of " + serial) : Json(warranty);
            });

            app.MapGet("/api/documents/v2/{serial}/{brandCode}/{model}/{brandName}/{internalReferenceId}/{fullModelNumber}",
                (HttpRequest request, string serial, string model) =>
            {
                if (data.FindUnit(serial) == null)
                {
                    return NotFound("Serial number " + serial);
                }
                var docs = Documents(data, model).Concat(data.Find("documents.json", "Units")?[serial]?.AsArray() ?? new JsonArray()).Select(d => d.DeepClone());
                var attachments = data.AttachmentFiles(serial).Select(file => (JsonNode)new JsonObject
                {
                    ["Id"] = file.Split('_')[0],
                    ["DocumentName"] = file.Substring(file.IndexOf('_') + 1),
                    ["DocumentCategory"] = "StartupAttachments",
                    ["LiteratureType"] = "Startup Attachment",
                    ["Audience"] = "Internal",
                    ["URL"] = "startupformattach/" + serial + "/" + file,
                    ["ExternalID"] = file,
                    ["SourceSystem"] = "Navigator",
                    ["Status"] = "Published"
                });
                return Json(Visible(request, docs.Concat(attachments)));
            });

            // The old five-segment route, still used by a warm-up: the documents of a model.
            app.MapGet("/api/documents/{brandCode}/{model}/{brandName}/{internalReferenceId}/{fullModelNumber}",
                (HttpRequest request, string model) => Json(Visible(request, Documents(data, model).Select(d => d.DeepClone()))));

            app.MapGet("/api/files/{name}", (string name) =>
            {
                var path = Path.Combine(data.DataDir, "files", Path.GetFileName(name));
                return File.Exists(path) ? Results.File(path, TypeOf(path)) : NotFound("File " + name);
            });

            app.MapGet("/api/startupform/GetPremierDocumentFileList/{serial}/{model}/{documentType}", (string serial) =>
            {
                if (data.FindUnit(serial) == null)
                {
                    return NotFound("Serial number " + serial);
                }
                var sections = data.Find("sections.json", serial)?.DeepClone() ?? new JsonArray();
                return Json(new JsonObject { ["Section"] = sections });
            });

            // A video link must not contain ChartsUrl (the app strips it), so "{videos}" becomes this port on "localhost".
            app.MapGet("/api/questions/{fullModelNumber}/{appVersion}", (HttpRequest request, string fullModelNumber) =>
            {
                var match = data.Load("questions.json").AsObject()
                    .Where(p => fullModelNumber.StartsWith(p.Key, StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(p => p.Key.Length).FirstOrDefault();
                return match.Value == null ? NotFound("Startup questions of " + fullModelNumber)
                    : Results.Text(match.Value.ToJsonString().Replace("{videos}", "http://localhost:" + request.Host.Port + "/videos"), "application/json");
            });

            app.MapGet("/api/startupform/{serial}", (string serial) =>
            {
                var path = data.StorePath("startupforms", serial + ".json");
                return File.Exists(path) ? Results.Text(File.ReadAllText(path), "application/json") : NotFound("Startup form of " + serial);
            });

            app.MapPost("/api/startupform/{serial}/{archive}", async (HttpRequest request, string serial, string archive) =>
            {
                var body = await new StreamReader(request.Body).ReadToEndAsync();
                try
                {
                    if (JsonNode.Parse(body) is not JsonObject)
                    {
                        return Results.Text("The startup form must be a JSON object", statusCode: 400);
                    }
                }
                catch (System.Text.Json.JsonException)
                {
                    return Results.Text("The startup form is not valid JSON", statusCode: 400);
                }
                File.WriteAllText(data.StorePath("startupforms", serial + ".json"), body);
                if (string.Equals(archive, "true", StringComparison.OrdinalIgnoreCase))
                {
                    File.WriteAllText(data.StorePath("startupforms", "archive", serial + "_" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + ".json"), body);
                }
                return Results.Json("Upload Success");
            });

            // The certificate of a saved startup form, for its certificate number.
            app.MapGet("/api/startupform/{serial}/{certificateNumber}", (string serial, string certificateNumber) =>
            {
                var path = data.StorePath("startupforms", serial + ".json");
                var form = File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)) : null;
                if (form == null || !string.Equals((string)form["JobDetails"]?["CertificateNumber"], certificateNumber, StringComparison.OrdinalIgnoreCase))
                {
                    return NotFound("Startup certificate " + certificateNumber + " of " + serial);
                }
                return Results.File(PdfFile.Write(CertificateLines(form)), "application/pdf", serial + ".pdf");
            });

            app.MapPost("/api/startupformattach/{serial}/{uniqueId:guid}/{name}", async (HttpRequest request, string serial, Guid uniqueId, string name) =>
            {
                var bytes = await ReadBody(request);
                if (bytes.Length == 0)
                {
                    return Results.Text("The attachment is empty", statusCode: 400);
                }
                var fileName = uniqueId + "_" + BackendData.SafeName(name);
                await File.WriteAllBytesAsync(data.StorePath("attachments", serial, fileName), bytes);
                return Results.Json(new Dictionary<string, object>
                {
                    ["UniqueId"] = uniqueId,
                    ["FileExtension"] = Path.GetExtension(name),
                    ["Name"] = name,
                    ["FileName"] = fileName,
                    ["Note"] = null,
                    ["IsLocal"] = false,
                    ["HasAttachment"] = true,
                    ["Deleted"] = false
                });
            });

            app.MapGet("/api/startupformattach/{serial}/{fileName}", (string serial, string fileName) =>
            {
                var path = data.StorePath("attachments", serial, fileName);
                return File.Exists(path) ? Results.File(path, TypeOf(path)) : NotFound("Attachment " + fileName);
            });

            // Replies in plain text with the name the report is stored under.
            app.MapPost("/api/errorreport/{partition}/{fileName}", async (HttpRequest request, string partition, string fileName) =>
            {
                var bytes = await ReadBody(request);
                if (bytes.Length == 0)
                {
                    return Results.Text("The error report is empty", statusCode: 400);
                }
                var stored = BackendData.SafeName(partition) + "/" + BackendData.SafeName(fileName);
                await File.WriteAllBytesAsync(data.StorePath("errorreports", partition, fileName), bytes);
                return Results.Text(stored);
            });

            // Points of a metric between two .NET tick counts, one every StepMinutes, on a daily cycle.
            app.MapGet("/api/metrics/{metricId}/{from:long}/{to:long}", (string metricId, long from, long to) =>
            {
                var metric = data.Find("metrics.json", metricId);
                if (metric == null)
                {
                    return NotFound("Metric " + metricId);
                }
                if (from < 0 || to < from || to > DateTime.MaxValue.Ticks)
                {
                    return Results.Text("Invalid time range", statusCode: 400);
                }
                double mean = (double)metric["Mean"], swing = (double)metric["Swing"];
                var step = TimeSpan.FromMinutes((int)metric["StepMinutes"]);
                var points = new List<object>();
                for (var time = new DateTime(from); time.Ticks <= to && points.Count < 10000; time += step)
                {
                    points.Add(new { a = time, b = Math.Round(mean + swing * Math.Sin(time.TimeOfDay.TotalHours * Math.PI / 12), 2) });
                }
                return Results.Json(points);
            });
        }

        private static Version Full(Version v)
        {
            return new Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
        }

        private static async Task<byte[]> ReadBody(HttpRequest request)
        {
            using (var buffer = new MemoryStream())
            {
                await request.Body.CopyToAsync(buffer);
                return buffer.ToArray();
            }
        }

        private static IEnumerable<JsonNode> Documents(BackendData data, string model)
        {
            return data.Find("documents.json", "Models")?[model]?.AsArray() ?? new JsonArray();
        }

        /// <summary>
        /// Documents whose Audience does not hold "Public" are for signed-in users only. Each gets
        /// an absolute AuthorizedURL on this host when it has none.
        /// </summary>
        private static JsonArray Visible(HttpRequest request, IEnumerable<JsonNode> docs)
        {
            bool signedIn = request.Headers.Authorization.ToString().StartsWith("Bearer " + TokenPrefix, StringComparison.Ordinal);
            var result = new JsonArray();
            foreach (var doc in docs.Where(d => signedIn || ((string)d["Audience"] ?? string.Empty).Split(';').Contains("Public")))
            {
                doc["AuthorizedURL"] ??= request.Scheme + "://" + request.Host + "/api/" + (string)doc["URL"];
                result.Add(doc);
            }
            return result;
        }

        private static List<string> CertificateLines(JsonNode form)
        {
            var job = form["JobDetails"];
            string Field(string name) => job?[name]?.ToString() ?? string.Empty;
            var lines = new List<string>
            {
                "Startup certificate " + Field("CertificateNumber"),
                "Serial number: " + Field("SerialNumber") + "    Model number: " + Field("ModelNumber"),
                "Job: " + Field("JobName") + "    Project type: " + Field("ProjectType"),
                "Site: " + string.Join(", ", new[] { "Address", "City", "StateOrTerritory", "PostalCode", "Country" }.Select(Field).Where(s => s.Length > 0)),
                "Site contact: " + Field("SiteContactName") + "    Technician: " + Field("TechnicianName"),
                "Completed: " + Field("IsCompleted") + "    Submitted: " + Field("IsSubmitted") + "    Updated: " + (form["UpdateDate"]?.ToString() ?? string.Empty),
                string.Empty
            };
            foreach (var category in form["Categories"]?.AsArray() ?? new JsonArray())
            {
                lines.Add((string)category?["Name"] ?? string.Empty);
                foreach (var question in category?["Questions"]?.AsArray() ?? new JsonArray())
                {
                    var answer = question?["Answer"];
                    var value = new[] { "StringVal", "IntVal", "DoubleVal", "BoolVal", "DateTimeVal" }.Select(k => answer?[k]?.ToString()).FirstOrDefault(v => !string.IsNullOrEmpty(v));
                    lines.Add("    " + (string)question?["QuestionText"] + ": " + (value ?? "-") + " " + ((string)question?["AnswerUnit"] ?? string.Empty));
                }
            }
            lines.Add(string.Empty);
            lines.Add("Comments: " + ((string)form["Comments"] ?? string.Empty));
            return lines;
        }
    }
}
