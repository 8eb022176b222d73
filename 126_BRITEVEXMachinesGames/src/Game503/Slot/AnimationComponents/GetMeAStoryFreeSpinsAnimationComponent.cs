/*
 * Shows roaming and sticky art for each game field during free spins and removes it afterwards.
 * Configure must run first, because every other step looks up the two holder containers by the ids
 * it stores. On entering free spins, the field indexes are read from the GAME_FIELDS_FEATURE state
 * of the current response, and one roaming node and one sticky node are created per field. The
 * nodes are hidden when the free-spin complete popup opens and removed when play returns to
 * regular spins, and both recovery transitions into free spins get the inherited recovery
 * animation lazily.
 */
using System.Linq;
using Core.Controllers.Infra.Events;

using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Json;
using Monosyne.Scene.V3;
using Monosyne.Tools;

using Newtonsoft.Json.Linq;

using BRITEVEX.Machines.Games.Game398.Slot.AnimationComponents;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Utils;
using BRITEVEX.SlotEventDispatcher;

using EventBus;

namespace BRITEVEX.Machines.Games.Game503.Slot.AnimationComponents
{
    internal class GetMeAStoryFreeSpinsAnimationComponent : PrinceFreeSpinsAnimationComponent
    {
        private readonly MachinesSceneFactory _resourceFactory;

        /// <summary>
        /// Uniform scale applied to art nodes, but only when there is more than one game field.
        /// </summary>
        private float _scale;
        private string _roamingPath;
        private string _roamingHolder;
        private string _stickyPath;
        private string _stickyHolder;

        public GetMeAStoryFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, AnimationPlayerComponent animationPlayerComponent, MachinesSceneFactory resourceFactory)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, animationPlayerComponent)
        {
            _resourceFactory = resourceFactory;
        }

        public void Configure(float scale, string roamingPath, string roamingHolder, string stickyPath, string stickyHolder)
        {
            _scale = scale;
            _roamingPath = roamingPath;
            _roamingHolder = roamingHolder;
            _stickyPath = stickyPath;
            _stickyHolder = stickyHolder;
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "FreeSpinCompletePopupOpenEvent"))
            {
                // Only hides the nodes; they stay in the holders until SwitchToRegular removes
                // them.
                GameEnvironment.RootScene.FindById<ContainerNode>(_roamingHolder).Children
                    .Concat(GameEnvironment.RootScene.FindById<ContainerNode>(_stickyHolder).Children)
                    .ToList()
                    .ForEach(c => c.Visible = false);
            }

            return base.HandleEvent(e);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Registered as a lazy animation, so GetRecoveryAnim is handed over as a delegate and
            // is not run here.
            GameEnvironment.GameStateMachine.FreeSpinRecoveryToFreeSpin.SetLazyAnimation(GetRecoveryAnim);
            GameEnvironment.GameStateMachine.BonusToFreeSpin.SetLazyAnimation(GetRecoveryAnim);
        }

        protected override AbstractIntervalAction BuildInitToFreeSpinRecovery()
        {
            // Returns an empty action in place of the base one, so the move from init to recovery
            // adds no animation of its own here.
            return new EmptyIntervalAction(0);
        }

        protected override void SwitchToFreeSpins()
        {
            // GAME_FIELDS holds a JSON array of ints; First throws if the feature state has no
            // entry with that name.
            int[] freeSpinsFields = JsonDeserializer.Deserialize<JArray>(CurrentResponse.GetFeatureState("GAME_FIELDS_FEATURE").Values.First(c => c.name == "GAME_FIELDS").value).Select(x => x.Value<int>()).ToArray();

            for (int i = 0; i < freeSpinsFields.Length; i++)
            {
                // Example: fields [0, 2] give nodes "{holder}_0" and "{holder}_2" in each holder,
                // and both are scaled; a single field [1] gives unscaled "{holder}_1" nodes.
                bool scale = freeSpinsFields.Length > 1;
                int index = freeSpinsFields[i];

                AddArt(_roamingPath, _roamingHolder, index, scale); 
                AddArt(_stickyPath, _stickyHolder, index, scale);
            }
        }

        protected override void SwitchToRegular()
        {
            GameEnvironment.RootScene.FindById<ContainerNode>(_roamingHolder).RemoveAllChildren();
            GameEnvironment.RootScene.FindById<ContainerNode>(_stickyHolder).RemoveAllChildren();
        }

        private void AddArt(string path, string holder, int index, bool scale)
        {
            ContainerNode animContainerNode = GameEnvironment.RootScene.FindById<ContainerNode>(holder);
            AbstractNode node = _resourceFactory.CreateAndInitializeExt(path);
            // The id ties the node to its field index, so two fields with the same index would
            // give duplicate ids in one holder.
            node.Id = $"{holder}_{index}";
            if (scale)
            {
                node.TransformModel.Scale = new Vector2D(_scale, _scale);
            }

            animContainerNode.AddChild(node);
        }
    }
}
