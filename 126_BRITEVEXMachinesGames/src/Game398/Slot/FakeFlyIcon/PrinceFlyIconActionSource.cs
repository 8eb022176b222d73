/*
 * Builds the timed actions for a fly-icon feature on the first reel engine. A popup scene is
 * attached to a holder node, marked reel icons are hidden and shown on the popup with multiplier
 * text, and fly copies move to a pin node. Afterwards the reel icons are made visible again and
 * redrawn, and the logo animates. FillAnimationSets maps each public set name to a builder method,
 * and each builder reads the current view DTO and the shared popup scene instance. OnInitialize
 * must run before any builder, because the node and reel engine fields are filled only there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.FlyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using ReelsEngine;

namespace BRITEVEX.Machines.Games.Game398.Slot.FakeFlyIcon
{
    internal class PrinceFlyIconActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Keys under which FillAnimationSets registers each builder; the animation builder
        /// requests the actions by these same strings.
        /// </summary>
        public const string StartSet = "Start Set";
        public const string BeginSet = "Begin Set";
        public const string ShowSet = "Show Set";
        public const string HideSet = "Hide Set";
        public const string AnimSet = "Anim Set";
        public const string ChangeIconsSet = "ChangeIcons Set";
        public const string EndSet = "End Set";
        public const string LogoAnimSet = "LogoAnim Set";

        /// <summary>
        /// Resource path of the popup scene; the start, show, anim, hide and end builders all
        /// resolve the same instance from it, and the feature set's resource monitor watches this
        /// path too.
        /// </summary>
        public const string FlyIconScenePath = "slot/popups/FlyIcon/scene.object";

        private const string FeatureHolderName = "holder_feature_fly";
        private const string LogoPath = "logo_anim";
        private const string PinFlyIcon = "pin_flyIcon";
        private const string SoundLogoPath = "sound_logo";
        private const string FlySoundPath = "sound_fly";

        /// <summary>
        /// Icon id to multiplier; the reference is stored, not copied, so the entries added in the
        /// constructor also appear in the caller's dictionary.
        /// </summary>
        private readonly Dictionary<int, int> _multiplierMap;
        private readonly string _multiplierPattern;
        /// <summary>
        /// Additional icons keep their reel icon visible and play their own reel animation instead
        /// of a popup overlay in the show step.
        /// </summary>
        private readonly int[] _additionalIcons;
        /// <summary>
        /// Of the two fly-sound branches, ShowSet plays the regular sound if any icon is outside
        /// this list, and AnimSet plays the play_0 variant only if all icons are inside it, so
        /// exactly one branch is taken for a given DTO.
        /// </summary>
        private readonly int[] _alternativeSoundIcons;

        private ContainerNode _featureHolder;
        private ControlNode _logo;
        private AbstractNode _pinCenter;
        private ControlNode _soundLogo;
        private ReelEngine _reelEngine;

        /// <summary>
        /// Move time given to GetMoveAction for each fly node travelling to the pin node.
        /// </summary>
        private const int Duration = 500;
        
        public PrinceFlyIconActionSource(
            Dictionary<int, int> multiplierMap,
            int[] additionalIcons,
            int[] alternativeSoundIcons,
            string multiplierPattern = "{0}")
        {
            _multiplierMap = multiplierMap;
            _multiplierPattern = multiplierPattern;
            
            _additionalIcons = additionalIcons;
            _alternativeSoundIcons = alternativeSoundIcons;
            
            // Every additional icon gets multiplier 1, overwriting any value already given for it.
            foreach (int iconId in _additionalIcons)
                _multiplierMap[iconId] = 1;
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {StartSet, StartSetFunc},
                {BeginSet, BeginSetFunc},
                {ShowSet, ShowSetFunc},
                {HideSet, HideSetFunc},
                {AnimSet, AnimSetFunc},
                {ChangeIconsSet, ChangeIconsSetFunc},
                {EndSet, EndSetFunc},
                {LogoAnimSet, LogoAnimSetFunc}
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext initializeContext)
        {
            // Only _soundLogo is null-checked later (in LogoAnimSetFunc), so the other named nodes
            // are expected to exist in the root scene.
            _featureHolder = initializeContext.RootScene.BfSearch<ContainerNode>(FeatureHolderName);
            _logo = initializeContext.RootScene.BfSearch<ControlNode>(LogoPath);
            _pinCenter = initializeContext.RootScene.BfSearch(PinFlyIcon);
            _soundLogo = initializeContext.RootScene.BfSearch<ControlNode>(SoundLogoPath);

            // Only the first reel engine is used, which matches the GetPositionOnReelsEngineDto(0)
            // calls in the animations.
            _reelEngine = initializeContext.ReelEngines[0];
        }
        
        private AbstractIntervalAction StartSetFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            // Adds the popup scene instance under the feature holder; EndSetFunc later removes the
            // same instance.
            var resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(FlyIconScenePath);
            return new AddChildToHolderAction(_featureHolder, resourceReference.Instance, true);
        }

        private AbstractIntervalAction ShowSetFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var dto = (FlyIconModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;

            var resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(FlyIconScenePath);
            return GetStartIconsAnim(dto, actionFeatureContext, resourceReference.Instance);
        }
        
        private AbstractIntervalAction AnimSetFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var dto = (FlyIconModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;

            var resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(FlyIconScenePath);
            return GetFlyIconsAnim(dto, actionFeatureContext, resourceReference.Instance);
        }

        private AbstractIntervalAction ChangeIconsSetFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            // Requires the DTO built by PrinceFlyIconDataBuilder; a plain FlyIconModelDto would
            // fail this cast.
            var dto = (PrinceFlyIconModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            
            var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();
            
            // Every position in ReplaceIconInfos gets its reel icon redrawn with draw id 13, all
            // in parallel; an empty list yields an empty parallel action.
            foreach (var replaceIconInfo in dto.ReplaceIconInfos)
            {
                parallelBuilder.Add(new ChangeReelIconDrawIdAction(_reelEngine,
                    13, 
                    replaceIconInfo.ReelIndex, replaceIconInfo.LineIndex, flipAnimaionState: true));
            }
            
            return parallelBuilder.Build();
        }

        private AbstractIntervalAction EndSetFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(FlyIconScenePath);
            return new RemoveChildFromHolderAction(resourceReference.Instance, true);
        }
        
        private AbstractIntervalAction LogoAnimSetFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var builder = ParallelActionBuilder.CreateActionBuilder();
            
            // The sound node is optional: when it was not found, only the logo state animation
            // runs.
            builder.AddIf(_soundLogo != null,
                new PlaySoundViaStatesAction("play", "default", () => _soundLogo));

            builder.Add(new WaitAndChangeStateAction("anim", "static", _logo));

            return new PlayInTemporaryChannelAction(builder.Build(), actionFeatureContext.AnimationPlayer, true);
        }
        
        private AbstractIntervalAction GetStartIconsAnim(FlyIconModelDto dto, IActionFeatureContext actionFeatureContext, AbstractNode scene)
        {
            var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();

            foreach (var itemInfo in dto.FlyIconInfos)
            {
                // Additional icons only play their reel animation and skip the overlay, the text
                // and the multiplier lookup.
                if (_additionalIcons.Contains(itemInfo.IconId))
                {
                    parallelBuilder.Add(new PlayIconAnimationAction(_reelEngine, itemInfo));
                    continue;
                }
                
                var icon = scene.BfSearch<ControlNode>($"reel{itemInfo.ReelIndex}_line{itemInfo.LineIndex}");
                
                // The indexer throws if a non-additional icon id is not a key of the map.
                var mul = _multiplierMap[itemInfo.IconId];
                // Multipliers below 2 use the plain states. For example, 1 picks start/static and
                // 3 picks start_multiplier/static_multiplier, and the text is string.Format of the
                // pattern, so the pattern x{0} shows x3.
                var isOneX = mul < 2;
                
                var startState = isOneX ? "start" : "start_multiplier";
                var staticState = isOneX ? "static" : "static_multiplier";

                // Places the overlay on the icon's cell of reel engine 0 before its state
                // animation plays.
                parallelBuilder.Add(new ChangePositionOnReelAction(actionFeatureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(0), itemInfo, () => icon));
                parallelBuilder.Add(new ChangeTextAction(string.Format(_multiplierPattern, mul), () => icon));
                parallelBuilder.Add(new WaitAndChangeStateAction(startState, staticState, icon, true));
            }

            // Plays the regular fly sound when at least one icon is outside the alternative list;
            // GetFlyIconsAnim handles the opposite case.
            if (dto.FlyIconInfos.Any(i => !_alternativeSoundIcons.Contains(i.IconId)))
            {
                var flySound = scene.BfSearch<ControlNode>(FlySoundPath);
            
                parallelBuilder.Add(new PlaySoundViaStatesAction("play", "default", () => flySound, true));
            }
            
            return parallelBuilder.Build();
        }

        private AbstractIntervalAction BeginSetFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var dto = (FlyIconModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            
            // Hides the reel icons under the overlays so only the popup copies are seen;
            // additional icons stay visible.
            return GetChangeReelIconVisibilityAction(dto.FlyIconInfos, false);
        }

        private AbstractIntervalAction HideSetFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext)
        {
            var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();
            
            var dto = (FlyIconModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var resourceReference = featureBuilderViewInfo.GetResourceReferenceByPath(FlyIconScenePath);
            
            // Reverses BeginSetFunc's hiding, and in parallel resets an overlay to default for
            // every icon, additional ones included.
            parallelBuilder.Add(GetChangeReelIconVisibilityAction(dto.FlyIconInfos, true));
            
            foreach (var itemInfo in dto.FlyIconInfos)
            {
                var icon = resourceReference.Instance.BfSearch<ControlNode>($"reel{itemInfo.ReelIndex}_line{itemInfo.LineIndex}");
                
                parallelBuilder.Add(new ChangeStateAction("default", () => icon.StateMachine));
            }
            
            return parallelBuilder.Build();
        }
        
        private AbstractIntervalAction GetChangeReelIconVisibilityAction(IReadOnlyList<ReelLinePositionIconInfo> flyIconInfos, bool isVisibel)
        {
            var parallelBuilder = ParallelActionBuilder.CreateActionBuilder();

            foreach (var itemInfo in flyIconInfos)
            {
                if (_additionalIcons.Contains(itemInfo.IconId))
                    continue;
                
                // The same flag is passed for both visibility arguments of
                // ChangeReelIconVisibilityAction.
                parallelBuilder.Add(new ChangeReelIconVisibilityAction(
                    _reelEngine, itemInfo.ReelIndex, itemInfo.LineIndex, isVisibel, isVisibel));
            }
            
            return parallelBuilder.Build();
        }

        private AbstractIntervalAction GetFlyIconsAnim(FlyIconModelDto dto, IActionFeatureContext actionFeatureContext, AbstractNode scene)
        {
            var parallelBuilder = ParallelActionBuilder.CreateActionBuilder(dto.FlyIconInfos.Count);
            
            foreach (var itemInfo in dto.FlyIconInfos)
            {
                var flyIcon = scene.BfSearch<ControlNode>($"fly_reel_{itemInfo.ReelIndex}_line_{itemInfo.LineIndex}");
                
                // For each icon, places the fly node on its reel cell and plays start back to
                // default. It then moves the node to the pin over Duration while the fly state
                // plays; all icons run in parallel.
                parallelBuilder.Add(new QuickSeriesAction(
                    new ChangePositionOnReelAction(
                        actionFeatureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(0),
                        itemInfo, () => flyIcon),
                    new WaitAndChangeStateAction("start", "default", flyIcon),
                    new ParallelInterval(
                        flyIcon.GetMoveAction(_pinCenter, Duration),
                        new WaitAndChangeStateAction("fly", "default", flyIcon)
                    )
                ));
            }

            // All returns true for an empty list, so with no icons this branch is taken. The sound
            // node is set to default before play_0, so play_0 is always entered from default after
            // the 300 delay.
            if (dto.FlyIconInfos.All(i => _alternativeSoundIcons.Contains(i.IconId)))
            {
                var flySound = scene.BfSearch<ControlNode>(FlySoundPath);
                
                parallelBuilder.Add(new SeriesAction(
                    new DelayAction(300),
                    new ChangeStateAction("default", () => flySound.StateMachine),
                    new ChangeStateAction("play_0", () => flySound.StateMachine)
                ));
            }
            
            return parallelBuilder.Build();
        }
    }
}
