/*
 * Albums has no setter, so changes go through the returned ObservableCollection of ints.
 */
using SF.Common;

namespace BRITEVEX.SlotoCards.MainGallery.Storage
{
    public interface IGalleryStorageMutable
    {
        SF.Common.ObservableCollection<int> Albums { get; }
    }
}
