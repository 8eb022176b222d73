/*
 * Holds the checksum, locale, size and version of one build, taken from the first value of each
 * Artifactory property.
 */
namespace ResourceSelector.Service.Model
{
    public class ArtifactItemPropertiesModel
    {
        public readonly string Crc32;
        public readonly string Locale;
        public readonly long Size;
        public readonly string Version;

        public ArtifactItemPropertiesModel(string crc32, string locale, long size, string version)
        {
            Crc32 = crc32;
            Locale = locale;
            Size = size;
            Version = version;
        }
    }
}
