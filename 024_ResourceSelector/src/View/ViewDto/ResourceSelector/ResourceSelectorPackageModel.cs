/*
 * Plain data for one package row; ResourceSelectorItem reads only Id, Version, Locale and
 * IsHighlighted.
 */
namespace ResourceSelector.View.ViewDto.ResourceSelector
{
    public class ResourceSelectorPackageModel
    {
        public string Id;
        public string ArtifactoryResourceId;
        public string Version;
        public string Locale;
        public int Size;
        public string Crc32;
        public string Uri;
        public bool NeedsUpdate;
        public bool IsHighlighted;
    }
}
