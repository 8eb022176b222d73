/*
 * Customizes the fly-icon animation for coin icons. OnInitialize caches the scene's "indicator"
 * node and the first icon model, and the other overrides read both fields, so initialization must
 * come first. The intro plays the before-fly sound while every fly icon resets to "default" and
 * then plays "twink", all in parallel. Each single fly shows the fly_key elements, sets the reel
 * icon to "show" and moves it to the pin centre. After the base fly sequence finishes, the
 * indicator switches to "anim".
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources.FlyReferenceRenderObject;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using ReelsEngine;

namespace BRITEVEX.Machines.Games.Game491.Slot.FlyIcons
{
    class BaccaratFlyIconsActionSource : FlyRenderReferenceObjectActionSource
    {
        private ControlNode _indicator;
        private IIconModel _iconModel;
        public BaccaratFlyIconsActionSource(string flyingIconsResourcePath, int replaceFlyIconId = -1) : base(flyingIconsResourcePath, replaceFlyIconId)
        {
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            base.OnInitialize(featureInitializeContext);
            _indicator = featureInitializeContext.RootScene.BfSearch<ControlNode>("indicator");
            // Only the first icon model is used, and icons are looked up in it by reel index and
            // icon id.
            _iconModel = featureInitializeContext.IconModels[0];
        }
        protected override AbstractIntervalAction FlyAnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            // The indicator state changes only after the whole base fly sequence has finished.
            return new SeriesAction(base.FlyAnimSetFunc(featureBuilderViewInfo, actionFeatureContext), new ChangeStateAction("anim", () => _indicator.StateMachine));
        }

        protected override AbstractIntervalAction AddIconFlyAnimation(GameFieldPresenter gameFieldPresenter, ReelLinePositionIconInfo iconInfo, float duration)
        {
            var icon = _iconModel.Icon(iconInfo.ReelIndex, iconInfo.IconId, false);
            // The icon's state is driven through the state machine of its first ControlNode child.
            var iconStateMachine = icon.GetFirstChild<ControlNode>().StateMachine;
            // The steps run in series, so the move to the pin centre starts only after both "show"
            // changes.
            return new SeriesAction(gameFieldPresenter.PlayAll("fly_key", "show"),
                new ChangeStateAction("show", () => iconStateMachine),
                gameFieldPresenter.MoveToPinCenter("fly_key", iconInfo, PinCenter, duration));
        }

        protected override AbstractIntervalAction IntroSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            // A direct cast, so a DTO of another type throws InvalidCastException instead of
            // yielding an empty action.
            var dto = (FlyIconModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var parallel = ParallelActionBuilder.CreateActionBuilder();
            parallel.Add(new ChangeStateAction("play", () => AnimBeforeFlySoundSo.StateMachine));
            foreach (var flyReference in dto.FlyIconInfos)
            {
                var icon = _iconModel.Icon(flyReference.ReelIndex, flyReference.IconId, false);
                var iconStateMachine = icon.GetFirstChild<ControlNode>().StateMachine;
                // Each icon is put back to "default" before its twink is awaited, so the twink
                // starts from a known state.
                parallel.Add(new SeriesAction(
                    new ChangeStateAction("default", () => iconStateMachine),
                    new WaitStateAction("twink", new StateMachineSource(() => iconStateMachine))));
            }
            return parallel.Build();
        }
    }
}
