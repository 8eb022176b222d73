// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Common.GesturesTranslator is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Common
{
    public partial class GesturesTranslator
    {
        public event global::System.Action<global::Monosyne.Events.Event> Translated;
    }
}
