using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.View
{
    /// <summary>
    /// The popup telling the player the wild card has expired.
    /// </summary>
    public interface IWildCardExpiredView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
    }
}
