/*
 * Provides the extra-free-spins feature's single animation set, "Anim Set". It attaches the
 * scatter reveal resource to the configured holder, then for each scatter in the feature DTO it
 * places a reveal animation at that scatter's reel cell, plays it, leaves it static and changes
 * the reel icon's draw ID. At the end it detaches and disposes the resource. OnInitialize must run
 * first, since it sets the reel engine and the holder.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.ExtraFreeSpins
{
    using System.Collections.Generic;
    using Monosyne.Actions.Interval;
    using Monosyne.Scene.V3;
    using global::ReelsEngine;
    using BRITEVEX.AnimationActions.Hierarchy;
    using BRITEVEX.AnimationActions.StateMachine;
    using BRITEVEX.Machines;
    using BRITEVEX.Machines.Slots.Games.Common;
    using BRITEVEX.Machines.Slots.Games.Common.Actions;
    using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
    using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
    using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;

    public class SuperBucksExtraFreeSpinsFeatureActionSource : FeatureActionSourceBase
    {
        private readonly ISlotsComponents531Configuration _configuration;
        private ReelEngine _reelEngine;
        private ContainerNode _featureHolder;

        public SuperBucksExtraFreeSpinsFeatureActionSource(ISlotsComponents531Configuration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// The key must match the set name that the free-spins animation component asks for ("Anim
        /// Set").
        /// </summary>
        protected override Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, System.Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Anim Set", AnimFunc}
            };
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // Only the first reel engine is used, matching the engine index 0 used for positions
            // in AnimFunc.
            _reelEngine = featureInitializeContext.ReelEngines[0];
            _featureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>(_configuration.AnimIconsHolder);
        }

        private AbstractIntervalAction AnimFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            // The cast relies on the data builder returning this DTO type as the view DTO.
            var dto = (SuperBucksExtraFreeSpinsFeatureModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var scatterReveal = featureBuilderViewInfo.GetResourceReferenceByPath(_configuration.ScatterRevealPath);            
            var builder = SeriesActionBuilder.CreateActionBuilder();

            builder.Add(new AddChildToHolderAction(_featureHolder, scatterReveal.Instance, true));

            // Scatters are revealed one after another, each one waiting for its "show" state
            // before the next begins.
            foreach (var item in dto.ExtraFreeSpinIconValues)
            {
                var scatterInfo = item.Key;
                // The server amount is mapped through configuration to a value used both in the
                // animation node name and as the new draw ID; for example, if ScatterRevealAnim
                // were "anim_{0}" and the map gave 3, the node searched would be "anim_3".
                var extraFreeSpins = _configuration.ExtraFreeSpinsScatterValueMap[item.Value];
                var animContainer = scatterReveal.Instance
                                                 .BfSearch<ControlNode>($"{string.Format(_configuration.ScatterRevealAnim, extraFreeSpins)}");

                // Moves the animation node to the scatter's reel and line in the first engine's
                // position data.
                builder.Add(new ChangePositionOnReelAction(actionFeatureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(0)
                    , scatterInfo.ReelIndex, scatterInfo.LineIndex, () => animContainer, true));

                builder.Add(new WaitStateAction("show", new StateMachineSource(() => animContainer.StateMachine)));
                // After "show", the node is set to "static" so it stays visible instead of
                // replaying.
                builder.Add(new ChangeStateAction("static", () => animContainer.StateMachine));

                // Swaps the reel icon at that cell to the mapped value, so the reel shows it once
                // the reveal resource is removed.
                builder.Add(new ChangeReelIconDrawIdAction(_reelEngine, extraFreeSpins, scatterInfo.ReelIndex, scatterInfo.LineIndex));
            }

            // Detach and dispose run only after every scatter has been handled.
            builder.Add(new RemoveChildFromHolderAction(scatterReveal.Instance));
            builder.Add(new DisposeResourceAction(scatterReveal));

            return builder.Build();
        }
    }
}
