/*
 * Plays the fly-icon animation for Smokin Rapid. The intro shows a wild flame at each fly-icon
 * position through a game-field presenter. The fly set attaches the FlyIcon scene to the icon
 * holder and runs a series: reset the scene, play lightning on every fly-icon position together
 * with the progressive animation, wait on the scene's "show" state, then return the scene and the
 * icons to "default".
 */
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Games.Game447.Slot.FlyIcon;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game489.Slot.FlyIcon
{
    internal class SmokinRapidFlyIconFeatureActionSource : RapidChiliFlyIconFeatureActionSource
    {
        /// <summary>
        /// The FlyIcon scene path; it is looked up again on each build through
        /// GetResourceReferenceByPath.
        /// </summary>
        private readonly string _resourcePath;        
        private ControlNode _featureHolder;
        private ControlNode _progressiveAnimationDown;
        private BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.GameFieldPresenter _gameFieldPresenter;

        public SmokinRapidFlyIconFeatureActionSource(string resourcePath) : base (resourcePath)
        {
            _resourcePath = resourcePath;            
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // The base initialization runs first, and the progressive node and the holder are
            // fetched only after it.
            base.OnInitialize(featureInitializeContext);

            _progressiveAnimationDown = GetProgressiveAnimationDown();
            _featureHolder = featureInitializeContext.RootScene.BfSearch<ControlNode>(SmokinRapidConstants.IconAnimationHolder);
        }
     

        protected override AbstractIntervalAction FlyAnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var resource = featureBuilderViewInfo.GetResourceReferenceByPath(_resourcePath);
            // If the scene resource is not available, a zero-length action is returned so the
            // feature sequence still continues.
            if (resource == null)
                return new EmptyIntervalAction(0);

            var dto = (FlyIconModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            // The scene instance is attached to the holder while the action is being built, before
            // any of the actions run.
            _featureHolder.AddChild(resource.Instance);
            
            actionBuilder.Add(GetFlameAnimations(_featureHolder, dto, featureBuilderViewInfo));

            return actionBuilder.Build();
        }

        /// <summary>
        /// Puts every fly-icon node found by position back to "default" at the same time, undoing
        /// "show_lightning" from GetIconsFlamesAnimation.
        /// </summary>
        private AbstractIntervalAction ResetFlamingIconsState(FlyIconModelDto dto, IFeatureBuilderViewInfo featureBuilderViewInfo)
        {          
            var series = QuickSeriesActionBuilder.CreateActionBuilder();
            var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();

            var resource = featureBuilderViewInfo.GetResourceReferenceByPath(_resourcePath);

            foreach (var flyIconInfo in dto.FlyIconInfos)
            {
                var icon = resource.Instance.FindById<ControlNode>(GetNameByPosition(flyIconInfo));
                parallelBuilder.Add(new ChangeStateAction("default", () => icon.StateMachine));
            }

            series.Add(parallelBuilder.Build());
            return series.Build();
        }

        private AbstractIntervalAction GetFlameAnimations(ControlNode featureHolder, FlyIconModelDto dto, IFeatureBuilderViewInfo featureBuilderViewInfo)
        {
            var flyScene = featureBuilderViewInfo.GetResourceReferenceByPath(_resourcePath);

            // The order matters. The scene is reset before the flames so it starts from "default",
            // and the icons are reset only after the wait on "show" and the return to "default".
            return new SeriesAction(
                new AddChildToHolderAction(featureHolder, flyScene.Instance),
                new ChangeStateAction("default", () => flyScene.ControlInstance.StateMachine),
                GetIconsFlamesAnimation(dto, featureBuilderViewInfo),
                new WaitStateAction("show", () => flyScene.ControlInstance.StateMachine),
                new ChangeStateAction("default", () => flyScene.ControlInstance.StateMachine),
                ResetFlamingIconsState(dto, featureBuilderViewInfo)
                );
        }

        private AbstractIntervalAction GetIconsFlamesAnimation(FlyIconModelDto dto, IFeatureBuilderViewInfo featureBuilderViewInfo)
        {
            var flyScene = featureBuilderViewInfo.GetResourceReferenceByPath(_resourcePath);
            IActionBuilder actionBuilder = SeriesActionBuilder.CreateActionBuilder(dto.FlyIconInfos.Count);
            var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();

            var lightningSound = flyScene.Instance.FindById<ControlNode>("sound_lightning_0");

            // Setting "default" before "play" restarts the lightning sound even if it was left in
            // "play".
            actionBuilder.Add(new ChangeStateAction("default", () => lightningSound.StateMachine));
            actionBuilder.Add(new ChangeStateAction("play", () => lightningSound.StateMachine));

            // Each icon gets "show_lightning" in one parallel group with the progressive node's
            // "anim", so all of them start together after the sound has been started.
            foreach (var flyIconInfo in dto.FlyIconInfos)
            {
                var icon = flyScene.Instance.FindById<ControlNode>(GetNameByPosition(flyIconInfo));
                parallelBuilder.Add(new ChangeStateAction("show_lightning", () => icon.StateMachine));
            }

            parallelBuilder.Add(new ChangeStateAction("anim", () => _progressiveAnimationDown.StateMachine));
            actionBuilder.Add(parallelBuilder.Build());
            return actionBuilder.Build();
        }

        /// <summary>
        /// Builds the icon node id from its position; e.g. ReelIndex 2 and LineIndex 1 give
        /// "reel2_line1". It is virtual, so a subclass can change the naming.
        /// </summary>
        protected virtual string GetNameByPosition(ReelLinePositionIconInfo iconInfo)
        {
            return string.Format("reel{0}_line{1}", iconInfo.ReelIndex, iconInfo.LineIndex);
        }

        protected override AbstractIntervalAction IntroSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var dto = (FlyIconModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = QuickSeriesActionBuilder.CreateActionBuilder();
            var gameFieldPresenter = InitGameFieldPresenter(featureBuilderViewInfo, actionFeatureContext, "slot/popups/FlyIcon/wild_anim");
            var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();
            // For each fly icon, the flame is shown at its position while, in parallel, the flame
            // plays "default" to completion and then starts "anim".
            foreach (var flyIcon in dto.FlyIconInfos)
            {
                parallelBuilder.Add(gameFieldPresenter.Show(SmokinRapidConstants.WildEngineFlameIconNodeId, flyIcon));
                parallelBuilder.Add(
                    new SeriesAction
                    (
                        gameFieldPresenter.PlayAndWaitAll(SmokinRapidConstants.WildEngineFlameIconNodeId, "default"),
                        gameFieldPresenter.PlayAll(SmokinRapidConstants.WildEngineFlameIconNodeId, "anim")
                    )
                );
            }

            actionBuilder.Add(parallelBuilder.Build());
            // The presenter is disposed only after this fixed delay, which keeps the flames on
            // screen for WildEngineFlameIconAnimationDuration.
            actionBuilder.Add(new DelayAction((float)SmokinRapidConstants.WildEngineFlameIconAnimationDuration));
            actionBuilder.Add(gameFieldPresenter.Dispose());

            return actionBuilder.Build();
        }
    }
}
