// Stand-in for the artifact repository that 024's resource selector searches (its Artifactory API): an HTTP server on
// 127.0.0.1 that holds the artifacts it is given (Add: a repository's file with its version, locale, CRC32, size,
// creation time and package) and answers the search GET artifactory/api/search/artifact?name={mask}&repos={repository}
// ("*" in the mask matches anything) with the matching artifacts, in the shape the API reads, each with its download
// address: GET artifactory/{repository}/{file} gives the zip, and {file}!/package.bip the package in it. It records
// each request. The program reaches it through the setting hosts:artifactory.example (the API's host), e.g.
// GAME_SETTING_hosts_artifactory.example=http://127.0.0.1:5094/.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Artifactory
{
    public sealed class ArtifactoryStandIn : IDisposable
    {
        private const string SearchPath = "artifactory/api/search/artifact";

        private readonly HttpListener _listener = new HttpListener();
        private readonly ConcurrentBag<Artifact> _artifacts = new ConcurrentBag<Artifact>();
        private readonly ConcurrentQueue<string> _requests = new ConcurrentQueue<string>();

        private ArtifactoryStandIn(string baseUrl)
        {
            BaseUrl = baseUrl;
            _listener.Prefixes.Add(baseUrl);
            _listener.Start();
            Task.Run(Listen);
        }

        /// <summary>Starts listening on 127.0.0.1, at the given port or a free one.</summary>
        public static ArtifactoryStandIn Start(int port = 0) => new ArtifactoryStandIn($"http://127.0.0.1:{(port == 0 ? Server.GameServerStandIn.FreePort() : port)}/");

        public string BaseUrl { get; }

        /// <summary>The requests it got (path and query).</summary>
        public IReadOnlyList<string> Requests => _requests.ToList();

        public void Add(string repository, string fileName, string version, string locale, string crc32, long size, DateTime created, byte[] package)
        {
            _artifacts.Add(new Artifact
            {
                Repository = repository, FileName = fileName, Version = version, Locale = locale, Crc32 = crc32, Size = size,
                Created = created, Package = package
            });
        }

        private async Task Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).Trim('/');
            _requests.Enqueue(path + context.Request.Url.Query);
            // Every search result carries downloadUri, created and properties whatever
            // X-Result-Detail header is sent, whereas Artifactory's quick search gives only each
            // result's uri unless that header asks for info or properties.
            var (status, body, type) = path == SearchPath
                ? (200, Search(context.Request.QueryString["name"], context.Request.QueryString["repos"]), "application/json")
                : Download(path);
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private byte[] Search(string mask, string repository)
        {
            var pattern = new Regex("^" + string.Join(".*", (mask ?? string.Empty).Split('*').Select(Regex.Escape)) + "$");
            // Only one repository is matched, by its exact name, so a missing repos gives no
            // results, whereas Artifactory takes a comma-separated list and searches every
            // repository when repos is left out.
            var results = _artifacts
                .Where(a => a.Repository == repository && pattern.IsMatch(a.FileName))
                .Select(a => new Dictionary<string, object>
                {
                    ["downloadUri"] = $"{BaseUrl}artifactory/{a.Repository}/{a.FileName}",
                    ["created"] = a.Created.ToString("o"),
                    ["properties"] = new Dictionary<string, string[]>
                    {
                        ["CRC32"] = new[] { a.Crc32 }, ["Locale"] = new[] { a.Locale }, ["Size"] = new[] { a.Size.ToString() },
                        ["Version"] = new[] { a.Version }
                    }
                }).ToList();
            return Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { results }));
        }

        private (int, byte[], string) Download(string path)
        {
            const string packageInZip = "!/package.bip";
            // Only the entry package.bip can be read through a !/ path, whereas Artifactory serves
            // any entry of an archive this way.
            var inZip = path.EndsWith(packageInZip);
            var filePath = inZip ? path.Substring(0, path.Length - packageInZip.Length) : path;
            var artifact = _artifacts.FirstOrDefault(a => $"artifactory/{a.Repository}/{a.FileName}" == filePath);
            if (artifact == null)
                return (404, Encoding.UTF8.GetBytes("{\"errors\":[{\"status\":404}]}"), "application/json");
            if (inZip)
                return (200, artifact.Package, "application/octet-stream");
            using (var zip = new MemoryStream())
            {
                using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                using (var entry = archive.CreateEntry("package.bip").Open())
                    entry.Write(artifact.Package, 0, artifact.Package.Length);
                return (200, zip.ToArray(), "application/zip");
            }
        }


        public void Dispose()
        {
            _listener.Close();
        }

        private class Artifact
        {
            public string Repository;
            public string FileName;
            public string Version;
            public string Locale;
            public string Crc32;
            public long Size;
            public DateTime Created;
            public byte[] Package;
        }
    }
}
