// Stand-in for the Monosyne engine's resource provider (Monosyne.Media.IResourceProvider): resources read from raw streams.
using System.IO;
using Monosyne.Polyline;

namespace Monosyne.Media
{
    public interface IResourceProvider
    {
        PolylineSheet GetPolylineSheet(Stream stream);
    }
}
