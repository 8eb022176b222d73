/*
 * Turns a LastIconInRowDto into animation actions that highlight or un-highlight single icons on
 * the reels. The "Anim Set" function creates one GameFieldPresenter per icon position the first
 * time that position appears. It then shows and plays the presenter for entries marked true, and
 * resets and disposes it for entries marked false, starting or stopping one shared sound to match.
 * The "Hide Set" function hides and disposes every known presenter, stops the sound and clears the
 * presenter map, so the next Anim Set call builds fresh ones. OnInitialize must run before either
 * set is built, because presenters are parented to the holder node it looks up.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.AudioPlayers;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter;
using BRITEVEX.Machines.Slots.Games.Common.GameFieldPresenter.Resource;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.LastIconInRowAnticipation
{
    class LastIconInRowAnticipationActionSource : FeatureActionSourceBase
    {
        private readonly string _resourcePath;
        private readonly bool _playSoundOnlyWhenAppears;

        /// <summary>
        /// Presenters keyed by icon Position. They live across Anim Set calls, so one resource
        /// instance serves a position until Hide Set clears the map.
        /// </summary>
        private readonly Dictionary<int, GameFieldPresenter.GameFieldPresenter> _gameFieldPresenters = new Dictionary<int, GameFieldPresenter.GameFieldPresenter>();
        private ContainerNode _holder;
        /// <summary>
        /// Found lazily in the first resource instance created and kept from then on, including
        /// after Hide Set. It stays null until Anim Set has created at least one presenter, which
        /// is why RemoveSound checks for null.
        /// </summary>
        private SoundPlayerNode _sound;

        public LastIconInRowAnticipationActionSource(string resourcePath, bool playSoundOnlyWhenAppears)
        {
            _resourcePath = resourcePath;
            _playSoundOnlyWhenAppears = playSoundOnlyWhenAppears;
        }

        /// <summary>
        /// The keys are the names under which this source exposes its two animation sets.
        /// </summary>
        protected override Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, Monosyne.Actions.Interval.AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, Monosyne.Actions.Interval.AbstractIntervalAction>>
            {
                {"Anim Set", AnimSetFunc},
                {"Hide Set", HideSetFunc},
            };
        }
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _holder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("anticipators_holder");
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction AnimSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var featureData = (LastIconInRowDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            foreach (var anticipateIconPositionInfo in featureData.AnticipateIconPositionInfos)
            {
                // A resource is created only for a position not yet seen, so repeated Anim Set
                // calls for the same position reuse the existing presenter.
                if (!_gameFieldPresenters.ContainsKey(anticipateIconPositionInfo.Key.Position))
                {
                    var resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(_resourcePath);
                    resourceReference.Create();

                    if (_sound == null)
                    {
                        // First() throws InvalidOperationException if the "missing_row_highlight"
                        // container holds no SoundPlayerNode.
                        _sound = resourceReference.Instance.BfSearch<ContainerNode>("missing_row_highlight").FindByType<SoundPlayerNode>().First();
                    }

                    _gameFieldPresenters.Add(anticipateIconPositionInfo.Key.Position, new GameFieldPresenter.GameFieldPresenter(
                        new ByIconLocationPositionProvider(actionFeatureContext.PositionOnReelsDto),
                        _holder,
                        new ReferenceResourceProvider(resourceReference.Instance, null)));
                    _gameFieldPresenters[anticipateIconPositionInfo.Key.Position].Init();
                }

                // True means the icon is now the only remaining non-sticky icon in its row. False
                // means the row just lost its last such icon, so the highlight is reset and
                // disposed.
                if (anticipateIconPositionInfo.Value)
                {
                    actionBuilder.Add(_gameFieldPresenters[anticipateIconPositionInfo.Key.Position].Show("lastIconInRowAnticipation", anticipateIconPositionInfo.Key));
                    actionBuilder.Add(_gameFieldPresenters[anticipateIconPositionInfo.Key.Position].PlayAll("lastIconInRowAnticipation", "show"));
                }
                else
                {
                    actionBuilder.Add(_gameFieldPresenters[anticipateIconPositionInfo.Key.Position].ShowReset("lastIconInRowAnticipation", anticipateIconPositionInfo.Key));
                    actionBuilder.Add(_gameFieldPresenters[anticipateIconPositionInfo.Key.Position].Dispose());
                }
            }

            // _sound is non-null here whenever any entry exists, because reaching an entry means
            // at least one presenter, and with it the sound, has been created. With no true
            // entries, including an empty map, the sound is stopped and detached.
            if (featureData.AnticipateIconPositionInfos.Values.Any(v => v))
            {
                // Checking for Stopped keeps a sound that is already playing from restarting. When
                // _playSoundOnlyWhenAppears is set, the sound also needs IsFirstAppearance.
                if (_sound.Player.State == PlayerState.Stopped && (featureData.IsFirstAppearance || !_playSoundOnlyWhenAppears))
                {
                    actionBuilder.Add(new AddChildToHolderAction(_holder, _sound, true));
                    actionBuilder.Add(new PlaySoundAction(_sound));
                }
            }
            else
            {
                RemoveSound(actionBuilder);
            }

            return actionBuilder.Build();
        }

        private Monosyne.Actions.Interval.AbstractIntervalAction HideSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var featureData = (LastIconInRowDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            foreach (var anticipateIconPositionInfo in featureData.AnticipateIconPositionInfos)
            {
                if (_gameFieldPresenters.ContainsKey(anticipateIconPositionInfo.Key.Position))
                {
                    actionBuilder.Add(_gameFieldPresenters[anticipateIconPositionInfo.Key.Position].HideAll());
                    actionBuilder.Add(_gameFieldPresenters[anticipateIconPositionInfo.Key.Position].Dispose());
                }
            }

            RemoveSound(actionBuilder);

            // Clearing forces new resource instances on the next Anim Set call, since the disposed
            // presenters are not reused.
            _gameFieldPresenters.Clear();

            return actionBuilder.Build();
        }

        /// <summary>
        /// Adds nothing when no sound has been found yet, so Hide Set is valid even before any Anim
        /// Set call.
        /// </summary>
        private void RemoveSound(IActionBuilder actionsBuilder)
        {
            if (_sound != null)
            {
                actionsBuilder.Add(new StopSoundAction(_sound));
                actionsBuilder.Add(new RemoveChildFromHolderAction(_sound, true));
            }
        }
    }
}
