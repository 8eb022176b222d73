/*
 * Sets up Silver Lion's action-plan builder when the component initialises and releases its
 * big-video object on disposal. OnInitialize creates the big-video node through the UI factory and
 * wraps it, together with the multiplier container and low-icon background nodes, in a
 * SilverLionBigVideoActivator. It then installs a SilverLionActionPlanBuilder built from the game
 * environment, the slot params and the state machine's request. CreateBigVideo chooses the node
 * type from IsBigSimpleIcon.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.AnimatableObject;
using ReelsEngine.BaseGame.StateMachine.States;
using ReelsEngine.Prioritized;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.BigVideo;
using System;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Slots.Games.Game329.Slot
{
    class SilverLionActionPlanBuilderComponent : ActionPlanBuilderComponent
    {
        public IBigVideoObject BigVideo { get; private set; }
        /// <summary>
        /// Read inside CreateBigVideo, so it has to be set before OnInitialize runs; false selects
        /// the full video scene object.
        /// </summary>
        public bool IsBigSimpleIcon = false;

        protected override void OnInitialize()
        {
            // The "as" cast leaves BigVideo null when the created node does not implement
            // IBigVideoObject.
            BigVideo = MachinesUIFactory.CreateWithContentManager("slot", CreateBigVideo) as IBigVideoObject;

            var bigVideoActivator = new SilverLionBigVideoActivator(
                BigVideo,
                GameEnvironment.RootScene.FindById<ControlNode>("multip_container"),
                GameEnvironment.RootScene.FindById<ControlNode>("back_low_icons"),
                GameEnvironment.ReelEngine.InternalConfig.SymbolSize
            );

            // Replaces the environment's builder; the base builder gets an empty animation name
            // and a wild enumerator built with 1.
            GameEnvironment.ActionPlanBuilder = new SilverLionActionPlanBuilder(
                GameEnvironment.ReelEngine,
                GameEnvironment.SlotEventDispatcher,
                GameEnvironment.LineModel,
                GameEnvironment.LineRenderObject,
                string.Empty,
                GameEnvironment.AnticipatorActivator,
                GameEnvironment.WildActivator,
                GameEnvironment.FeatureActivator,
                Params.WildIcons,
                Params.ScatterIcons,
                new BaseWildEnumerator(1),
                bigVideoActivator,
                Params,
                GameEnvironment.IconModel,
                StateMachine.MakeRequest
            );
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException if the big-video object does not implement
        /// IDisposable.
        /// </summary>
        protected override void OnDispose()
        {
            ((IDisposable) BigVideo).DisposeIfNotNull();
        }

        /// <summary>
        /// Both node types receive the root scene, symbol size and slot size; only the video scene
        /// object also gets the content manager.
        /// </summary>
        private AbstractNode CreateBigVideo(IHierarchicContentManager contentManager)
        {
            if (IsBigSimpleIcon)
            {
                return new BigSimpleIcons(
                    GameEnvironment.RootScene,
                    GameEnvironment.ReelEngine.InternalConfig.SymbolSize,
                    GameEnvironment.ReelConfig.SlotSize
                );
            }
            return new SilverLionBigVideoSceneObject(
                GameEnvironment.RootScene,
                contentManager,
                GameEnvironment.ReelEngine.InternalConfig.SymbolSize,
                GameEnvironment.ReelConfig.SlotSize
            );
        }
    }
}
