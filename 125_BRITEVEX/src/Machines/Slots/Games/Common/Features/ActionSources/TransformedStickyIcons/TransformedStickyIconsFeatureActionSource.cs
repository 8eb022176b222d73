/*
 * Builds the timed actions for a sticky-icon feature from one shared popup scene resource,
 * "slot/popups/stickywild/scene.object". Each named set reads the current
 * TransformedStickyIconsFeatureViewDto, collects the popup's "sticky_" child nodes and picks those
 * at the listed reel positions. It then plays state animations on them through one of three render
 * targets. Start, Stick On and Recovery attach the popup to the feature holder, place the icons
 * and then animate them or set them static. Update reverses icons that are no longer sticky, and
 * Anim and Intro play the win animation. Hide detaches the popup, and End replaces the reel
 * entities under the icons before disposing the resource. OnInitialize must run before any set,
 * because End needs ReelEngine and the appearance sets need FeatureHolder.
 */
using Linq.Extras;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.Machines.Slots.Components.Actions.SceneExtentionActions;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.TransformedStickyIcons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using FeatureAnimationMethods = System.Func<BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, Monosyne.Actions.Interval.AbstractIntervalAction>;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources.TransformedStickyIcons
{
    public class TransformedStickyIconsFeatureActionSource : FeatureActionSourceBase
    {
        /// <summary>
        /// Used only by EndFunc, where it is the engine whose icon entities get replaced.
        /// </summary>
        protected ReelEngine ReelEngine;
        /// <summary>
        /// The container found in the root scene that the popup instance is attached to before
        /// icons are placed.
        /// </summary>
        protected ContainerNode FeatureHolder;

        /// <summary>
        /// Selects both the reel engine and that engine's position data in PlaceStickyIcons, so it
        /// must be a valid index into ReelEngines.
        /// </summary>
        private readonly int _engineIndex;
        /// <summary>
        /// The icon id written into the reel under every sticky position when the feature ends.
        /// </summary>
        private readonly int _stickyWildIconId;

        public TransformedStickyIconsFeatureActionSource(int stickyWildIconId, int engineIndex = 0)
        {
            _engineIndex = engineIndex;
            _stickyWildIconId = stickyWildIconId;
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            ReelEngine = featureInitializeContext.ReelEngines[_engineIndex];
            FeatureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("holder_feature");
        }

        protected override Dictionary<string, FeatureAnimationMethods> FillAnimationSets()
        {

            // Maps the set names the feature asks for to builder methods. Start, Stick On and
            // Recovery all go through StickyAppearance with different flags.
            return new Dictionary<string, FeatureAnimationMethods> { {"Start Set", StartFunc}, {"Stick On Set", NewStickyFunc}, {"Recovery Set", RecoveryFunc},
                {"Update Set", UpdateFunc}, {"Anim Set", AnimFunc},{"Hide Set",HideFunc}, {"Intro Set",IntroFunc}, { "End Set", EndFunc }};
        }
        protected virtual AbstractIntervalAction UpdateFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            // The cast throws InvalidCastException if the current view DTO is of another type.
            // Every set that reads the DTO depends on this.
            var featureViewDto = (TransformedStickyIconsFeatureViewDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            var respourceReference = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/stickywild/scene.object");

            var iconObjects = FindSceneObjectsByPattern(respourceReference);
            // Reverse transitions use the "backTransitionRender" target, which is separate from
            // the "transitionRender" target used when icons appear.
            var rt = respourceReference.Instance.BfSearch<RenderTargetNode>("backTransitionRender").BfSearch<ControlNode>("render");
            var positions = GetPositions(featureViewDto.UnstickyIcons);
            // If no icon became unsticky, an empty action is returned so the update still gives a
            // valid, empty step.
            return positions.Length != 0 ? StickyBackTransformation(positions, iconObjects, rt) : (AbstractIntervalAction)new EmptyIntervalAction();
        }
        protected virtual AbstractIntervalAction AnimFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var featureViewDto = (TransformedStickyIconsFeatureViewDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            return AnimFuncBase(featureBuilderViewInfo, featureViewDto.StickyInWinLines);
        }
        protected virtual AbstractIntervalAction IntroFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var featureViewDto = (TransformedStickyIconsFeatureViewDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            // Intro plays the same win animation as Anim, but only on StickyIconsToAnim, and it
            // returns an empty action when that list is empty.
            return featureViewDto.StickyIconsToAnim.Any() ? AnimFuncBase(featureBuilderViewInfo, featureViewDto.StickyIconsToAnim) : (AbstractIntervalAction)new EmptyIntervalAction();
        }
        protected AbstractIntervalAction AnimFuncBase(IFeatureBuilderViewInfo featureBuilderViewInfo, IEnumerable<ReelLinePositionIconInfo> stickyIcons)
        {
            var respourceReference = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/stickywild/scene.object");

            var iconObjects = FindSceneObjectsByPattern(respourceReference);
            // Win-line animations render through the "wildRender" target.
            var rt = respourceReference.Instance.BfSearch<AbstractNode>("wildRender").BfSearch<ControlNode>("render");
            return AnimStickyInWinLines(GetPositions(stickyIcons), iconObjects, rt);
        }

        /// <summary>
        /// Virtual so a derived game can change the appearance states. The default plays
        /// "transition0" and settles on "static0".
        /// </summary>
        protected virtual AbstractIntervalAction StickyTransformation(int[] stickyIconsPositions, ControlNode[] iconObjects, ControlNode rt)
        {
            return AnimStickyBase(stickyIconsPositions, iconObjects, rt, "transition0", "static0");
        }

        protected AbstractIntervalAction AnimStickyBase(int[] stickyIconsPositions, ControlNode[] iconObjects, ControlNode rt,
            string animState, string staticState)
        {
            // Only the nodes whose index is one of the given positions get the animation. The rest
            // of the popup's icons stay as they are.
            var objects = GetIconObjectsByPositions(stickyIconsPositions, iconObjects);
            var action = new SimpleAnimWithRenderTargetAction(animState, staticState, "show", rt, true, objects);
            return action;

        }

        protected AbstractIntervalAction PlaceStickyIcons(IEnumerable<ReelLinePositionIconInfo> icons, PositionOnReelsDto positionOnReelsDto, ControlNode[] iconObjects)
        {

            var builder = ParallelActionBuilder.CreateActionBuilder();
            foreach (var reelLinePositionIconInfo in icons)
            {

                // The node is looked up directly by reel position, so the "sticky_" children must
                // be ordered the same way as positions on the reels. A position past the array's
                // end throws.
                ControlNode icon = iconObjects[reelLinePositionIconInfo.Position];
                // The node is declared inside the loop, so each lambda captures its own node and
                // not the last node of the loop.
                builder.Add(new ChangePositionOnReelAction(positionOnReelsDto.GetPositionOnReelsEngineDto(_engineIndex),
                    reelLinePositionIconInfo,
                    () => icon, true));
            }
            return builder.Build();
        }

        protected int[] GetPositions(IEnumerable<ReelLinePositionIconInfo> icons)
        {
            // Positions keep the order of the DTO list, and a repeated position stays repeated.
            return icons.Select(i => i.Position).ToArray();
        }
        protected virtual ControlNode[] FindSceneObjectsByPattern(ResourceReference resourceReference)
        {
            return resourceReference.Instance
                .GetAllChildByPattern<ControlNode>("sticky_{0}")
                .ToArray();
        }

        private AbstractIntervalAction StartFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            return StickyAppearance(featureBuilderViewInfo, featureContext, onlyNew: false);
        }
        private AbstractIntervalAction NewStickyFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            return StickyAppearance(featureBuilderViewInfo, featureContext, onlyNew: true);
        }
        private AbstractIntervalAction RecoveryFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            return StickyAppearance(featureBuilderViewInfo, featureContext, isRestore: true);
        }
        protected virtual AbstractIntervalAction StickyAppearance(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext, bool isRestore = false, bool onlyNew = false)
        {
            var featureViewDto = (TransformedStickyIconsFeatureViewDto)featureBuilderViewInfo.CurrentFeatureViewDto;

            var respourceReference = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/stickywild/scene.object");

            var iconObjects = FindSceneObjectsByPattern(respourceReference);

            var rt = respourceReference.Instance.BfSearch<RenderTargetNode>("transitionRender").BfSearch<ControlNode>("render");

            // Chooses only NewStickyIcons for Stick On, and the same choice is made again on the
            // placement line, so placement and animation always cover the same icons.
            var positions = GetPositions(onlyNew ? featureViewDto.NewStickyIcons : featureViewDto.StickyIcons);

            // The steps run in series: the popup is attached and reset in position first, so that
            // placement and animation act on nodes that are already in the scene.
            var builder = SeriesActionBuilder.CreateActionBuilder();
            builder.Add(new AddChildToHolderAction(FeatureHolder, respourceReference.Instance, resetPosition: true));
            builder.Add(PlaceStickyIcons(onlyNew ? featureViewDto.NewStickyIcons : featureViewDto.StickyIcons, featureContext.PositionOnReelsDto, iconObjects));
            // On a normal appearance the icons play their transition. On recovery the transition
            // is skipped and the icons jump to "static0" instead, which rebuilds the finished look
            // without animation.
            builder.AddIf(!isRestore, StickyTransformation(positions, iconObjects, rt));
            builder.AddIf(isRestore, StickyToStatic(positions, iconObjects));
            return builder.Build();
        }
        private AbstractIntervalAction HideFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            // Hiding only removes the popup from its holder. The resource is disposed only by
            // EndFunc.
            return new RemoveChildFromHolderAction(featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/stickywild/scene.object").Instance);
        }
        private AbstractIntervalAction EndFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var featureViewDto = (TransformedStickyIconsFeatureViewDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            var respourceReference = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/stickywild/scene.object");
            // The replacement command runs with wait: true and before disposal, so the reel
            // entities under all sticky positions are the sticky wild icon by the time the popup
            // resource is freed.
            return new SeriesAction(ReplaceEntitiesUnderSticked(featureViewDto.StickyIcons), new DisposeResourceAction(respourceReference));
        }

        private AbstractIntervalAction StickyBackTransformation(int[] stickyIconsPositions, ControlNode[] iconObjects, ControlNode rt)
        {
            // Reverses the appearance with "transition1" and settles on "static1", which is the
            // unsticky counterpart of "static0".
            return AnimStickyBase(stickyIconsPositions, iconObjects, rt, "transition1", "static1");
        }
        private AbstractIntervalAction AnimStickyInWinLines(int[] stickyIconsPositions, ControlNode[] iconObjects, ControlNode rt)
        {
            return AnimStickyBase(stickyIconsPositions, iconObjects, rt, "anim", "static0");
        }
        protected AbstractIntervalAction StickyToStatic(int[] stickyIconsPositions, ControlNode[] iconObjects)
        {
            var objects = GetIconObjectsByPositions(stickyIconsPositions, iconObjects);
            // Switches the chosen icons to "static0" through a parallel builder, so they all
            // change in one step.
            var action = new ChangeAllItemToStateAction(objects, ParallelActionBuilder.CreateActionBuilder(), "static0");
            return action;
        }


        protected ControlNode[] GetIconObjectsByPositions(int[] stickyIconsPositions, ControlNode[] iconObjects)
        {
            // The result follows the order of iconObjects, not of the positions given, and a
            // repeated position yields its node once. For example, positions [4, 1] give nodes 1
            // and 4, in that order.
            return iconObjects.Where((o, i) => stickyIconsPositions.IndexOf(i) != -1).ToArray();
        }
        private AbstractIntervalAction ReplaceEntitiesUnderSticked(IEnumerable<ReelLinePositionIconInfo> icons)
        {
            var poses = icons.ToArray().Select(iconInfo => iconInfo.Position).ToArray();
            // Positions come from every entry in the list, in its order, and all of them are
            // replaced on the engine chosen at initialization.
            return new RunCommandAction(new ReplaceIconEntitiesByPositionsCommand(ReelEngine, _stickyWildIconId, poses), wait: true);
        }
    }
}
