/*
 * Popup view that yields a result and can be cancelled; it raises collect and close events,
 * exposes its scene game and a sets container, takes text for the set count and both rewards, and
 * can show a button.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.View
{
    internal interface IClansSetCompletedAccumulatedPopup : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        event Action CollectClicked;
        event Action CloseClicked;

        Game SceneGame { get; }
        ContainerNode SetsContainer { get; }

        void SetSetsAmount(string setsAmount);
        void SetCoinsReward(string coins);
        void SetClanPointsReward(string clanPoints);

        void ShowAwesomeButton();
    }        
}
