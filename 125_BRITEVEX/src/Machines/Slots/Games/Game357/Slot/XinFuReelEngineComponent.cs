/*
 * Switches which reel engines are active and which scene layout is shown, between the single
 * regular slot and the free-spin fields. The scene nodes are found in OnInitialize, and
 * SwitchEngines is then applied to the start-game response. After that it runs again each time the
 * slot state raises StopGeneralFreeSpins, which is subscribed in OnStart and removed in OnStop.
 */
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.BaseGame.SlotEvents;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Game357.Slot
{
    internal class XinFuReelEngineComponent : MultiEngineReelEngineComponent
    {
        private const string FirstSlotName = "slot_0";

        public XinFuReelEngineComponent(Game game, 
            MultiEngineReelConfigComponent configComponent, 
            MultiEngineIconEnumeratorComponent iconEnumeratorComponent, 
            MultiEngineIconRenderObjectComponent iconRenderObjectComponent, 
            MultiEngineAnimIconRenderObjectComponent animIconRenderObjectComponent, 
            IconModelComponent iconModelComponent) : 
            base(game, configComponent, iconEnumeratorComponent, iconRenderObjectComponent, animIconRenderObjectComponent, iconModelComponent)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // These lookups must come before SwitchEngines, which posts events to all three nodes.
            _fsReels = GameEnvironment.RootScene.FindById<ControlNode>("free_spins_reels");
            _reelsBg = GameEnvironment.RootScene.FindById<ControlNode>("background");
            _rsSlot = GameEnvironment.RootScene.FindById<ControlNode>(FirstSlotName);
            SwitchEngines(StartGameResponse);
        }

        protected override void OnStart()
        {
            base.OnStart();
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnStopFreeSpins;
        }

        protected override void OnStop()
        {
            base.OnStop();
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnStopFreeSpins;
        }

        private ControlNode _rsSlot;
        private ControlNode _fsReels;
        private ControlNode _reelsBg;

        private void OnStopFreeSpins(SpinResponseEx response)
        {
            SwitchEngines(response);
        }

        public void SwitchEngines(SpinResponseEx response)
        {
            // With no free spins, engine 0 is the only active engine and all three nodes go back
            // to "default".
            if (response.FreeSpins.Count == 0)
            {
                _rsSlot.PostStateMachineEvent("default");
                _fsReels.PostStateMachineEvent("default");
                _reelsBg.PostStateMachineEvent("default");
                ReelEngines[0].Active = true;
                for (var i = 1; i < ConfigComponent.EnginesCount; i++)
                {
                    ReelEngines[i].Active = false;
                }
            }
            else if (response.GameFieldsIds != null)
            {
                // The event name is the field count minus two, so three field ids give "show1".
                // Engine 0 is switched off and each field id k turns on engine k + 1. Engines not
                // listed keep their previous Active value. With free spins but a null
                // GameFieldsIds, nothing changes.
                var spike = string.Format("show{0}", response.GameFieldsIds.Length - 2);
                _rsSlot.PostStateMachineEvent("hide");
                _fsReels.PostStateMachineEvent(spike);
                _reelsBg.PostStateMachineEvent(spike);
                ReelEngines[0].Active = false;
                foreach (var id in response.GameFieldsIds)
                {
                    ReelEngines[id + 1].Active = true;
                }
            }
        }
    }
}
