// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.API.Gallery.IGalleryOpenSourceConverter is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.API.Gallery
{
    public partial interface IGalleryOpenSourceConverter
    {
        string ConvertToString(global::BRITEVEX.SlotoCardsV2.API.Gallery.GalleryOpenSource openSource);
    }
}
