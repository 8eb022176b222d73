// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.Card.Common.View.SettingProperty is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    public partial class SettingProperty<T>
    {
    }
}
