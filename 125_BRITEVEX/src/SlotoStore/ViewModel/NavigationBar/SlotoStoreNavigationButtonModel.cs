/*
 * Holds one navigation button's section type, icon stream and extra indication flag, set once in
 * the constructor; the stream object is stored as given.
 */
using System.IO;

namespace BRITEVEX.SlotoStore.ViewModel.NavigationBar
{
    public class SlotoStoreNavigationButtonModel
    {
        public readonly SlotoStoreSectionType Type;

        public readonly Stream IconImageStream;

        public readonly bool WithExtraIndication;

        public SlotoStoreNavigationButtonModel(SlotoStoreSectionType type, Stream iconImageStream, bool withExtraIndication)
        {
            Type = type;
            IconImageStream = iconImageStream;
            WithExtraIndication = withExtraIndication;
        }
    }
}
