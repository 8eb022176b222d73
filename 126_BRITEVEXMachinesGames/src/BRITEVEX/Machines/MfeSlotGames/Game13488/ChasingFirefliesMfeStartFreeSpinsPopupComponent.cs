/*
 * Makes the shared start-free-spins popup also open when InitGame is exited, by calling the base
 * OnStartFreespins handler for a qualifying initial response.
 */
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;

namespace BRITEVEX.Machines.MfeSlotGames.Game13488
{
    internal class ChasingFirefliesMfeStartFreeSpinsPopupComponent : StartFreeSpinsPopupComponent
    {
        public ChasingFirefliesMfeStartFreeSpinsPopupComponent(IOverlayFactory loadingOverlayFactory) : base(loadingOverlayFactory)
        {

        }
        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.InitGame.ParamedExited += OnInitGame;
        }

        protected override void OnStop()
        {
            StateMachine.InitGame.ParamedExited -= OnInitGame;
            base.OnStop();
        }

        private void OnInitGame(SpinResponseEx current, SpinResponseEx previous)
        {
            // The popup opens only when the total is positive and equals the number of FreeSpins
            // entries. For example, a total of 10 with 10 entries opens it, 10 with 7 does not,
            // and 0 with an empty list does not.
            if (current.TotalFreeSpins > 0 && current.TotalFreeSpins == current.FreeSpins.Count)
            {
                OnStartFreespins(current, previous);
            }
        }
    }
}
