/*
 * Single clan set-completed view that yields a result and can be cancelled; it raises collect and
 * close events, exposes a coins target, a checkbox and its scene game, and takes a logo URL and
 * reward text.
 */
using SF.Common.UI.ModelView;
using System;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Single.View
{
    internal interface IClansSetCompletedView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        event Action CollectClicked;
        event Action CloseClicked;
        
        ContainerNode CoinsTarget { get; }
        CheckBoxNode CheckBox { get; }
        Game SceneGame { get; }

        void SetLogo(string logoUrl);
        void SetCoinsReward(string rewardAmount);
        void SetClanPointsReward(string reward);
    }
}
