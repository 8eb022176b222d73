/*
 * Declares the winning screen view: it yields a bool result over an AbstractNode, is cancellable,
 * exposes a CoinsBounds container, raises CollectClicked, and has setters for coins, prize count,
 * icons and disabling collect; both icon setters take an int iconNumber, one with a url string and
 * the other with an AbstractNode.
 */
namespace BRITEVEX.WheelOfStarsV2.WinningScreen.View
{
    using System;
    using Monosyne.Scene.V3;
    using SF.Common.Navigation;
    using SF.Common.UI;

    public interface IWOSWinningScreenView : IContentViewWithResult<bool, AbstractNode>, ICancellable
    {
        ContainerNode CoinsBounds { get; }
        
        event Action CollectClicked;
        
        void SetCoinsAmount(double coinsAmount);
        void SetPrizesCount(int count);
        void SetDynamicIcon(string url, int iconNumber);
        void SetGameManiaIcon(AbstractNode node, int iconNumber);
        void DisableCollect();
    }
}
