/*
 * Turns an icon-animation view DTO into timed actions for two named sets, one that starts
 * animations and one that stops them. OnInitialize must run first, because it stores the reel
 * engines and log writer that both set functions read. Each icon is looked up on the reel engine
 * of its game field, and the actions for all icons are combined through a parallel builder.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Winlines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using Monosyne.Entities;
using ReelsEngine;
using BRITEVEX.AnimationActions;


namespace BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature
{
    internal class IconsAnimationFeatureActionSource : FeatureActionSourceBase
    {
        private readonly string _animationName;
        private IReadOnlyList<ReelEngine> _reelEngines;
        private IFeatureBuilderLogWriter _featureBuilderLogWriter;
        private readonly bool _shouldPlayIconSound;

        /// <summary>
        /// When no name is given, the default value is passed unchanged to StartAnimation and to
        /// the duration command.
        /// </summary>
        public IconsAnimationFeatureActionSource(bool shouldPlayIconSound = false, string animationName = "")
        {
            _animationName = animationName;
            _shouldPlayIconSound = shouldPlayIconSound;
        }

        protected override Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                { "Play Set", PlayIconsAnimationAction },
                { "Stop Set", StopAnimIconEntity }
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _reelEngines = featureInitializeContext.ReelEngines;
            _featureBuilderLogWriter = featureInitializeContext.FeatureLogWriter;
        }

        private AbstractIntervalAction PlayIconsAnimationAction(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionInitializeContext)
        {
            // The cast relies on the data builder's view DTO being the model DTO itself; a view
            // DTO of another type makes the cast throw.
            var iconsAnimationModel = (IconsAnimationModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var iconsAnimationActionSet = ParallelActionBuilder.CreateActionBuilder();
            foreach (var iconInfo in iconsAnimationModel.AnimationIconsInfo)
            {
                // The game field index selects the engine, so it must fall within the list of
                // engines stored at initialization.
                var reelEngine = _reelEngines[iconInfo.GameFieldIndex];
                Entity revealedEntity = reelEngine.GetStopedEntity(iconInfo.ReelIndex, iconInfo.LineIndex);
                // An icon with no stopped entity at its reel and line is logged and skipped, so
                // the set still builds for the other icons.
                if ((object) revealedEntity == null)
                {
                    _featureBuilderLogWriter.WriteToLog(string.Empty,
                        $"IconsAnimationFeature: Entity is null for gameField {iconInfo.GameFieldIndex} reel {iconInfo.ReelIndex} line {iconInfo.LineIndex}", null);
                }
                else
                {
                    // Each icon gets three parallel parts. The animation start is deferred in a
                    // lambda until the action runs. The second part is the icon's sound, or an
                    // empty zero-length action. The third is a delay sized by the duration
                    // command, which runs here while the set is built.
                    iconsAnimationActionSet.Add(new ParallelInterval(new FuncIntervalAction(() => reelEngine.StartAnimation(revealedEntity, _animationName), true),
                        _shouldPlayIconSound ? (AbstractIntervalAction) new PlaySoundAction(reelEngine.IconModel.GetIconSound(iconInfo.IconId)) : new EmptyIntervalAction(0f),
                        new DelayAction(new GetIconAnimationDurationCommand(reelEngine, iconInfo.IconId, _animationName).GetCommandResult<float>())));
                }
            }
            return iconsAnimationActionSet.Build();
        }

        private AbstractIntervalAction StopAnimIconEntity(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionInitializeContext)
        {
            var iconsAnimationModel = (IconsAnimationModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var iconsAnimationActionSet = ParallelActionBuilder.CreateActionBuilder();
            foreach (var iconInfo in iconsAnimationModel.AnimationIconsInfo)
            {
                var reelEngine = _reelEngines[iconInfo.GameFieldIndex];
                // StopAllAnimations is called once per icon, so an engine with several listed
                // icons is told to stop several times; with no icons the set is empty.
                iconsAnimationActionSet.Add(new FuncIntervalAction(() => reelEngine.StopAllAnimations(), true));
            }
            return iconsAnimationActionSet.Build();
        }
    }
}
