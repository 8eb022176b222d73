/*
 * Resets the wild counter text when free spins start. OnInitialize finds the "wld_counter" text
 * node. OnStart subscribes to the slot state's StartFreeSpins event and OnStop unsubscribes, so
 * the handler runs only between start and stop. The handler writes progress state 0 of the
 * response's progressive into the counter as a text change started asynchronously on the root
 * scene.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildCollectingFeature
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class ChasingFirefliesWildCollectingCountComponent : SlotComponentBase
    {
        private BitmapTextNode _collectText;

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _collectText = GameEnvironment.RootScene.BfSearch<BitmapTextNode>("wld_counter");
        }

        protected override void OnStart()
        {
            base.OnStart();
            GameEnvironment.SlotState.StartFreeSpins += OnStartFreeSpins;
        }

        protected override void OnStop()
        {
            // Without this, the slot state would keep calling the handler after the component
            // stops.
            GameEnvironment.SlotState.StartFreeSpins -= OnStartFreeSpins;
            base.OnStop();
        }

        private void OnStartFreeSpins(SpinResponseEx response)
        {
            // Index 0 is the same progress slot that the collecting data builder reads for the
            // counter.
            var prevProgressiveValue = response.Progressive.GetProgressState(0);
            var deinitActionsSeriesBuilder = QuickSeriesActionBuilder.CreateActionBuilder();
            deinitActionsSeriesBuilder.Add(new ChangeTextAction(string.Format("{0}", prevProgressiveValue), () => _collectText));
            GameEnvironment.RootScene.StartActionAsync(deinitActionsSeriesBuilder.Build());
        }
    }
}
