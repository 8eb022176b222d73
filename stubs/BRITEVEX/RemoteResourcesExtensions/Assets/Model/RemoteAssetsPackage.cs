// Stand-in for the framework's remote assets package (BRITEVEX.RemoteResourcesExtensions.Assets.Model.RemoteAssetsPackage):
// one package of a game's remote assets: its file, bundle, version, checksum, locale, size, the offset read so far
// and the address it is downloaded from.
using System.Collections.Generic;
using Newtonsoft.Json;
using RemoteResources;

namespace BRITEVEX.RemoteResourcesExtensions.Assets.Model
{
    public class RemoteAssetsPackage : IRemoteResource
    {
        [JsonConstructor]
        public RemoteAssetsPackage(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }

        public string BundleId { get; set; }

        public string Version { get; set; }

        public string Crc32 { get; set; }

        public string Locale { get; set; }

        public int Size { get; set; }

        public long Offset { get; set; }

        /// <summary>The asset tags the package is listed under.</summary>
        public List<string> Tags { get; set; } = new List<string>();

        [JsonProperty]
        public string Url { get; private set; }

        public void SetUrl(string url)
        {
            Url = url;
        }
    }
}
