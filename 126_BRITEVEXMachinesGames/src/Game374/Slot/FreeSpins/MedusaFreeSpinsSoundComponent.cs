/*
 * Adjusts the low-volume free-spins sound behaviour. The background sound is restored when a reel
 * starts, and not when a reel accelerates. A win is reported when the current response's win
 * amount is positive.
 */
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Games.Game374.Slot.FreeSpins
{
    internal class MedusaFreeSpinsSoundComponent : FreeSpinsLowSoundComponent
    {
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // After base initialisation, RestoreBgSound is removed from ReelAccelerated. OnStart
            // attaches it to ReelStarting instead, and OnStop detaches it again.
            GameEnvironment.ReelEngine.ReelAccelerated -= RestoreBgSound;
        }

        protected override void OnStart()
        {
            base.OnStart();

            GameEnvironment.ReelEngine.ReelStarting += RestoreBgSound;
        }

        protected override void OnStop()
        {
            GameEnvironment.ReelEngine.ReelStarting -= RestoreBgSound;
            base.OnStop();
        }

        protected override bool IsWin()
        {
            // A zero win amount counts as no win.
            return GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse.WinAmount > 0;
        }
    }
}
