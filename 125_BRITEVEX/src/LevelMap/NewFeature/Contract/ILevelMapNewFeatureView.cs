/*
 * Runs the new feature popup: a content view with a Unit result, customizable through
 * ILevelMapNewFeatureRewardCustomizable, that shows and hides and raises Displayed, CollectClicked
 * and CloseClicked.
 */
using Monosyne;
using System;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.NewFeature.Contract
{
    public interface ILevelMapNewFeatureView : IContentViewWithResult<Unit, AbstractNode>, IPresenterView, IDisposableOwner, ILevelMapNewFeatureRewardCustomizable
    {
        event Action Displayed;
        event Action CollectClicked;
        event Action CloseClicked;
        void Show();
        void Hide();
    }
}
