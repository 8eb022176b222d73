/*
 * Builds the fly-icon animations as timed action trees. OnInitialize caches the scene nodes and
 * sounds that the three animation sets rely on, so it must run before any set is built. The intro
 * set shows and plays one copy per fly icon. The fly set sends four copies of each icon to the pin
 * centre and triggers the logo animations. The dispose set tears down every presenter the other
 * two created and releases the scene resource, and presenters accumulate in _presenters until
 * then.
 */
namespace BRITEVEX.Machines.Games.Game447.Slot.FlyIcon
{
    using System;
    using System.Collections.Generic;
    using Monosyne;
    using Monosyne.Actions.Interval;
    using BRITEVEX.AnimationActions;
    using Monosyne.Common.Math.Transform;
    using Monosyne.Scene.Common;
    using Monosyne.Scene.V3;
    using Monosyne.Ext;
    using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
    using BRITEVEX.Machines.Slots.Components.Actions;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
    using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
    using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
    using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;
    using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
    using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
    using BRITEVEX.Machines.Slots.Games.Common.Utils;
    using BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
    using BRITEVEX.AnimationActions.UI;
    using BRITEVEX.AnimationActions.StateMachine;

    internal class RapidChiliFlyIconFeatureActionSource : FeatureActionSourceBase
    {
        #region Fields
        /// <summary>
        /// Scene resource path shared by every presenter, every resource lookup and disposal.
        /// </summary>
        protected readonly string _resourcePath;
        private ControlNode _progressiveAnimationDown;
        private ControlNode _progressiveAnimationUp;
        private ContainerNode _featureHolder;
        private ContainerNode _pinCenter;
        /// <summary>
        /// Every presenter created by InitGameFieldPresenter, kept so DisposeActionsSetFunc can
        /// dispose them all; it is emptied only by the dispose set's last action.
        /// </summary>
        private List<GameFieldPresenter> _presenters;
        private SoundPlayerNode _flySound;
        private SoundPlayerNode _animIconSound;

        #endregion

        #region Ctor

        public RapidChiliFlyIconFeatureActionSource(string resourcePath)
        {
            _resourcePath = resourcePath;
            _presenters = new List<GameFieldPresenter>();
        }

        #endregion

        #region Protected functions
        #region Overrides of FeatureActionSourceBase

        /// <summary>
        /// Registers the three animation sets by name; each function receives the view info and the
        /// action context for the current feature.
        /// </summary>
        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
            => new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
            {"Intro Set", IntroSetFunc},
            {"FlyAnim", FlyAnimSetFunc},
            {"DisposeActions", DisposeActionsSetFunc}
            };

        /// <summary>
        /// Caches nodes by name from the root scene and sound nodes by id; each sound field holds
        /// the first SoundPlayerNode child of the control node found.
        /// </summary>
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _progressiveAnimationDown = featureInitializeContext.RootScene.BfSearch<ControlNode>(RapidChiliConstants.LogoAnimationDown);
            _progressiveAnimationUp = featureInitializeContext.RootScene.BfSearch<ControlNode>(RapidChiliConstants.LogoAnimationUp);
            _featureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("holder_feature");
            _pinCenter = featureInitializeContext.RootScene.BfSearch<ContainerNode>("pin_flyIcon");
            _flySound = featureInitializeContext.SoundScene.FindById<ControlNode>(RapidChiliConstants.FlyChiliSoundId).GetFirstChild<SoundPlayerNode>();
            _animIconSound = featureInitializeContext.SoundScene.FindById<ControlNode>(RapidChiliConstants.WildIconAnimSoundId).GetFirstChild<SoundPlayerNode>();
        }

        #endregion

        protected ControlNode GetProgressiveAnimationDown() => _progressiveAnimationDown;

        protected virtual AbstractIntervalAction IntroSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // The cast throws InvalidCastException if the current view data is not a
            // FlyIconModelDto.
            var curFeatureDto = (FlyIconModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var animBuilder = QuickSeriesActionBuilder.CreateActionBuilder();

            // One presenter serves all icons in the intro, and it is also added to _presenters for
            // later disposal.
            GameFieldPresenter presenter = InitGameFieldPresenter(featureBuilderViewInfo, actionFeatureContext, _resourcePath);

            // The sound and every icon's Show start together in parallel, so all fly_key copies
            // appear at once.
            var mainBuilder = ParallelActionBuilder.CreateActionBuilder();
            mainBuilder.Add(new PlaySoundOnceAction(() => _animIconSound, false, true));

            foreach (ReelLinePositionIconInfo info in curFeatureDto.FlyIconInfos)
                mainBuilder.Add(presenter.Show("fly_key", info));

            animBuilder.Add(mainBuilder.Build());

            // Runs only after every icon is shown: it plays the anim state on each fly_key copy
            // and waits for all of them before HideAll.
            animBuilder.Add(presenter.PlayAndWaitAll("fly_key", "anim"));

            animBuilder.Add(presenter.HideAll());

            return animBuilder.Build();
        }

        protected virtual AbstractIntervalAction FlyAnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var curFeatureDto = (FlyIconModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            // The fly sound and one four-copy animation per icon all run in parallel, so the set
            // lasts as long as its longest branch.
            var flyActionBuilder = ParallelActionBuilder.CreateActionBuilder();

            flyActionBuilder.Add(new PlaySoundOnceAction(() => _flySound, false, true));

            for (var i = 0; i < curFeatureDto.FlyIconInfos.Count; i++)
            {
                // Only the final icon is marked, so the logo state changes happen once; with an
                // empty icon list only the sound plays and the logos never change.
                var isLastIcon = i == curFeatureDto.FlyIconInfos.Count - 1;
                flyActionBuilder.Add(AddChiliFlyAnim(featureBuilderViewInfo, actionFeatureContext, curFeatureDto.FlyIconInfos[i], isLastIcon));
            }

            return flyActionBuilder.Build();
        }

        protected virtual AbstractIntervalAction DisposeActionsSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // Order matters: presenters are disposed before the resource their nodes come from,
            // and the list is cleared only after both steps.
            IActionBuilder disposeBuilder = SeriesActionBuilder.CreateActionBuilder();
            ResourceReference resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(_resourcePath);

            foreach (var presenter in _presenters)
            {
                disposeBuilder.Add(presenter.Dispose());
            }

            disposeBuilder.Add(new DisposeResourceAction(resourceReference));

            // The clear runs when the series reaches it, not while the set is built, so the loop
            // above still sees the full list.
            disposeBuilder.Add(new Monosyne.Actions.FuncIntervalAction(() => _presenters.Clear(), true));

            return disposeBuilder.Build();
        }

        /// <summary>
        /// Builds four parallel copies of one icon, fly_key_0 to fly_key_3, each with its own
        /// presenter; three icons therefore add twelve presenters to _presenters.
        /// </summary>
        private AbstractIntervalAction AddChiliFlyAnim(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext, ReelLinePositionIconInfo iconInfo, bool isLastIcon)
        {
            IActionBuilder builder = ParallelActionBuilder.CreateActionBuilder();

            ResourceReference resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(_resourcePath);

            for (int i = 0; i < 4; i++)
            {
                var keyPath = $"fly_key_{i}";
                IActionBuilder animBuilder = SeriesActionBuilder.CreateActionBuilder();
                // The show state's duration is handed to MoveToPinCenter, and a nonzero pause
                // duration delays the copy's start; for example, a pause of 0.2 puts
                // DelayAction(0.2) first, while 0 adds no delay.
                float pauseDelay = resourceReference.Instance.FindById<ControlNode>(keyPath).FindStateDuration("show");
                float pauseDelay1 = resourceReference.Instance.FindById<ControlNode>(keyPath).FindStateDuration("pause");
                if (pauseDelay1 != 0)
                {
                    animBuilder.Add(new DelayAction(pauseDelay1));
                }
                GameFieldPresenter presenter = InitGameFieldPresenter(featureBuilderViewInfo, actionFeatureContext, _resourcePath);
                // Each copy is shown at the icon's reel position, plays show, moves to the pin
                // centre and is then hidden, in that order.
                animBuilder.Add(presenter.Show(keyPath, iconInfo));

                animBuilder.Add(presenter.PlayAll(keyPath, "show"));
                animBuilder.Add(presenter.MoveToPinCenter(keyPath, iconInfo, _pinCenter, pauseDelay));
                animBuilder.Add(presenter.Hide(iconInfo));

                // Only copy 0 of the last icon switches both logo state machines to anim, and it
                // does so after that copy is hidden.
                if (i == 0 & isLastIcon)
                {
                    animBuilder.Add(new ChangeStateAction("anim", () => _progressiveAnimationDown.StateMachine, false));
                    animBuilder.Add(new ChangeStateAction("anim", () => _progressiveAnimationUp.StateMachine, false));
                }

                builder.Add(animBuilder.Build());
            }

            return builder.Build();
        }

        /// <summary>
        /// Creates a presenter that places nodes by the context's reel positions under the feature
        /// holder, taking nodes from the loaded resource instance. It needs _featureHolder from
        /// OnInitialize, and registering it in _presenters means every caller's presenter gets
        /// disposed.
        /// </summary>
        protected GameFieldPresenter InitGameFieldPresenter(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext, string resourcePath)
        {
            var resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(resourcePath);

            var gameFieldPresenter = new GameFieldPresenter(
                new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto),
                _featureHolder,
                new ReferenceResourceProvider(resourceReference.Instance, null));

            gameFieldPresenter.Init();

            _presenters.Add(gameFieldPresenter);

            return gameFieldPresenter;
        }

        #endregion
    }
}
