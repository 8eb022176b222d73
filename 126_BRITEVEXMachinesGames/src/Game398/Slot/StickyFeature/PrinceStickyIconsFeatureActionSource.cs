/*
 * Provides the sticky-icons feature animations as five named sets. The sets attach the sticky
 * scene, show each sticky icon on its cell with a multiplier label, hide the previous and current
 * icons, change the icons' draw id on the reel engines, and detach the scene. OnInitialize must
 * run before the sets are built, since it stores the holder and the reel engines that the start
 * and icon-change sets read. Each icon's multiplier comes from the constructor map keyed by icon
 * id. Every per-icon loop consults the virtual ShouldProceed filter, which here accepts all icons.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.StickyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game398.Slot.StickyFeature
{
    internal class PrinceStickyIconsFeatureActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Node with id holder_feature_sticky that the sticky scene is attached to by Start Set.
        /// </summary>
        protected ContainerNode FeatureHolder;

        /// <summary>
        /// Icon id to multiplier. ShowSetFunc indexes it directly, so a sticky icon whose id is
        /// missing throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<int, int> _multiplierMap;

        private string _multiplierPattern;
        /// <summary>
        /// Indexed by each icon's GameFieldIndex in ChangeIconsSetFunc.
        /// </summary>
        private IReadOnlyList<ReelEngine> _reelEngines;

        public PrinceStickyIconsFeatureActionSource(Dictionary<int, int> multiplierMap)
        {
            _multiplierMap = multiplierMap;
            _multiplierPattern = "{0}";
        }

        public PrinceStickyIconsFeatureActionSource WithMultiplierPattern(string multiplierPattern)
        {
            _multiplierPattern = multiplierPattern;
            return this;
        }

        /// <summary>
        /// The keys are the set names under which the feature framework looks up these builders.
        /// </summary>
        protected override Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>()
            {
                { "Start Set"        , StartSetFunc },
                { "Show Set"         , ShowSetFunc },
                { "Hide Set"         , HideSetFunc },
                { "End Set"          , EndSetFunc },
                { "ChangeIcons Set"  , ChangeIconsSetFunc }
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            FeatureHolder = featureInitializeContext.RootScene.FindById<ContainerNode>("holder_feature_sticky");
            _reelEngines = featureInitializeContext.ReelEngines;
        }

        /// <summary>
        /// Only Show Set and Hide Set get the root through this method. Start Set and End Set
        /// resolve the same path directly, so an override here does not change which scene is
        /// attached or removed.
        /// </summary>
        protected virtual AbstractNode GetFeatureRootNode(IFeatureBuilderViewInfo featureBuilderViewInfo)
        {
            return featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/StickyWild/scene.object").Instance;
        }

        /// <summary>
        /// Override point for skipping icons; the show, hide and icon-change loops all call it.
        /// </summary>
        protected virtual bool ShouldProceed(IIconLocation icon)
        {
            return true;
        }

        private AbstractIntervalAction StartSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/StickyWild/scene.object");
            // Attaches the scene only while it has no parent, so a repeated Start Set does not add
            // it twice.
            if (resourceReference.Instance.Parent == null)
            {
                return new AddChildToHolderAction(FeatureHolder, resourceReference.Instance, true);
            }
            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// Resets both the previous and the current sticky icons to "default" in parallel. An icon
        /// in both lists gets the same state change twice. The whole group plays in the "Hide Set"
        /// channel of the animation player.
        /// </summary>
        private AbstractIntervalAction HideSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var sourceData = (StickyIconsFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var root = GetFeatureRootNode(featureBuilderViewInfo);

            var builder = ParallelActionBuilder.CreateActionBuilder();

            builder.Add(HideIcons(root, sourceData.PreviousStickyIcons));
            builder.Add(HideIcons(root, sourceData.StickyIcons));
            return new PlayInChannelAction("Hide Set", builder.Build(), actionFeatureContext.AnimationPlayer, true);
        }

        private AbstractIntervalAction ShowSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var sourceData = (StickyIconsFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var root = GetFeatureRootNode(featureBuilderViewInfo);

            // The icon count is given as the builder's capacity hint; icons skipped by
            // ShouldProceed simply add nothing.
            var builder = ParallelActionBuilder.CreateActionBuilder(sourceData.StickyIcons.Count());

            foreach (var icon in sourceData.StickyIcons)
            {
                if (!ShouldProceed(icon))
                    continue;

                // Nodes are named only by reel and line, so icons at the same cell on different
                // game fields resolve to the same node.
                var tempIcon = root.BfSearch<ControlNode>($"reel{icon.ReelIndex}_line{icon.LineIndex}");
                var multiplier = _multiplierMap[icon.IconId];
                // Example: multiplier 1 uses "show", and multiplier 2 or more uses
                // "show_multiplier".
                var state = multiplier < 2 ? "show" : "show_multiplier";

                builder.Add
                    (new ParallelInterval
                        (
                            new ChangePositionOnReelAction(actionFeatureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(icon.GameFieldIndex), icon, () => tempIcon, false),
                            new ChangeTextAction(string.Format(_multiplierPattern, multiplier.ToString()), () => tempIcon, false),
                            new ChangeStateAction(state, () => tempIcon.StateMachine, false)
                        )
                    );
            }
            return builder.Build();
        }

        private AbstractIntervalAction HideIcons(AbstractNode root, IEnumerable<ReelLinePositionIconInfo> icons)
        {
            var builder = ParallelActionBuilder.CreateActionBuilder(icons.Count());
            foreach (var icon in icons)
            {
                if (!ShouldProceed(icon))
                    continue;

                var tempIcon = root.BfSearch<ControlNode>($"reel{icon.ReelIndex}_line{icon.LineIndex}");
                builder.Add(new ChangeStateAction("default", () => tempIcon.StateMachine, false));
            }

            return builder.Build();
        }

        /// <summary>
        /// Detaches the sticky scene instance from its holder.
        /// </summary>
        private AbstractIntervalAction EndSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            return new RemoveChildFromHolderAction(featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/StickyWild/scene.object").Instance, true);
        }

        private AbstractIntervalAction ChangeIconsSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var sourceData = (StickyIconsFeatureModelDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var pos in sourceData.StickyIcons)
            {
                if (!ShouldProceed(pos))
                    continue;

                // Skips any icon whose game field index is beyond the stored reel engines or whose
                // engine is null.
                if (_reelEngines.Count > pos.GameFieldIndex && _reelEngines[pos.GameFieldIndex] != null)
                {
                    // Sets draw id 13 on the icon's cell of its game field's reel engine.
                    actionBuilder.Add(new ChangeReelIconDrawIdAction(_reelEngines[pos.GameFieldIndex], 13, pos.ReelIndex, pos.LineIndex, true));
                }
            }

            return actionBuilder.Build();
        }
    }
}
