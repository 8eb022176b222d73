/*
 * Shows a random lights frame on the background during free spins and resets it afterwards.
 * OnInitialize finds the lights node under the background node by its configured id. The free-spin
 * start event moves the node to state show_N, with N drawn from 0 up to one less than the
 * configured counter, and the stop event moves it to default.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.FreeSpins
{
    using System;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components;
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;

    public class LucyCruiseRandomFrameAnimationComponent : SlotComponentBase
    {
        private ISlotsComponents526Configuration _configuration;
        private ControlNode _lightsObject;

        public void AddConfiguration(ISlotsComponents526Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override void OnInitialize()
        {
            var background = GameEnvironment.RootScene.BfSearch<ControlNode>("background");
            _lightsObject = background.BfSearch<ControlNode>(_configuration.FreeSpinsLightsId);
        }

        protected override void OnStart()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnStopFreeSpins;
        }

        protected override void OnStop()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnStopFreeSpins;
        }

        private void OnStartFreeSpins(SpinResponseEx spinResponseEx)
        {
            // A new Random is made for each start; with a counter of 4 the possible states are
            // show_0 to show_3.
            int randomFrame = new Random().Next(0, _configuration.FreeSpinsLightsCounter);
            string randomFrameName = $"show_{randomFrame}";
            _lightsObject.ToState(randomFrameName);
        }
        
        private void OnStopFreeSpins(SpinResponseEx spinResponseEx)
        {
            const string defaultFrame = "default";
            _lightsObject.ToState(defaultFrame);
        }
    }
}
