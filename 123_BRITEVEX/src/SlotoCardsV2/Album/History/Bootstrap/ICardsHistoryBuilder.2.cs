using SF.Common.UI;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.History.Bootstrap
{
    /// <summary>
    /// Builds the cards history feature inside the given view context.
    /// </summary>
    internal interface ICardsHistoryBuilder
    {
        PresentationRoot Build(IViewContext context);
    }
}
