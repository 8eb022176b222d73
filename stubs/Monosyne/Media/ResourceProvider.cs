// Stand-in for the Monosyne engine's resource provider: a polyline sheet read from its JSON (its lines, each with its
// points and their colours).
using System.IO;
using Monosyne.Polyline;
using Newtonsoft.Json;

namespace Monosyne.Media
{
    public class ResourceProvider : IResourceProvider
    {
        public PolylineSheet GetPolylineSheet(Stream stream)
        {
            using (var reader = new StreamReader(stream, System.Text.Encoding.UTF8, true, 1024, true))
                return JsonConvert.DeserializeObject<PolylineSheet>(reader.ReadToEnd());
        }
    }
}
