// Stand-in for the framework's assets map package (BRITEVEX.RemoteResourcesExtensions.Assets.Model.Package): a package as
// the installed map lists it.
namespace BRITEVEX.RemoteResourcesExtensions.Assets.Model
{
    public class Package
    {
        public string Id { get; set; }

        public int Size { get; set; }

        public string Locale { get; set; }

        public string Crc32 { get; set; }

        public string Version { get; set; }
    }
}
