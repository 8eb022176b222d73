/*
 * Newtonsoft.Json fills these containers by matching field names to JSON keys of the search reply,
 * and holds each property value as a string array.
 */
namespace ResourceSelector.Api.Dto
{
    public class ArtifactDto
    {
        public ArtifactItemDto[] results;
    }
    
    public class ArtifactItemDto
    {
        public ArtifactItemPropertiesDto properties;

        public string created;

        public string downloadUri;
    }

    public class ArtifactItemPropertiesDto
    {
        public string[] CRC32;

        public string[] Locale;

        public string[] Size;

        public string[] Version;
    }
}
