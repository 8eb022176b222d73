/*
 * Chooses which start-free-spins popup to show and sets the bet manager mode around free spins.
 * The constructor sets up two builders: Builder for "start.object" and AdditionalBuilder for
 * "startAverage.object", which also shows the average total bet. Responses that are not bonus
 * spins get the average popup. On FreeSpin and BeginFreeSpins entry, a "CHECKPOINT"/"USER"
 * current-total-bet value in the response fixes the bet manager to that bet. On EndOfFreeSpins the
 * manager goes back to average-bet calculation.
 */
using System.Linq;

using SF.Common.View;

using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Utils;
using BRITEVEX.TextValueFormatter.Implementation;

using ReelsEngine.BaseGame.StateMachine.States;

namespace BRITEVEX.Machines.Games.Game424.Slot.FreeSpins
{
    internal class RubyTreasureStartFreeSpinsPopupComponent : StartFreeSpinsPopupComponent
    {
        private readonly BetManager _betManager;

        public RubyTreasureStartFreeSpinsPopupComponent(IOverlayFactory loadingOverlayFactory, BetManager betManager) : base(loadingOverlayFactory)
        {
            _betManager = betManager;

            Builder = new RubyTreasureStartFreeSpinPopupBuilder(new StartFreeSpinPopupBuilder("slot/popups/freespins/start.object"));

            AdditionalBuilder = new RubyTreasureStartFreeSpinAveragePopupBuilder(
                new StartFreeSpinPopupBuilder("slot/popups/freespins/startAverage.object"), _betManager, new CommaSeparatedRangeFormatter(""));
        }

        protected override FreeSpinsPopupBase CreateFreeSpinsPopupBase(SpinResponseEx currentResponse)
        {
            // This is the same !IsBonus rule the bottom panel uses to show the average-bet label.
            if (!currentResponse.IsBonus)
            {
                return AdditionalBuilder.CreatePopup(MachinesUIFactory, currentResponse);
            }

            return Builder.CreatePopup(MachinesUIFactory, currentResponse);
        }

        protected override void OnStart()
        {
            // One handler serves both FreeSpin and BeginFreeSpins, so the checkpoint bet is
            // applied again on every free spin that carries one.
            StateMachine.FreeSpin.ParamedEntered += OnStartFreespins;
            StateMachine.BeginFreeSpins.ParamedEntered += OnStartFreespins;
            StateMachine.EndOfFreeSpins.ParamedEntered += OnEndFreespins;
            base.OnStart();
        }

        protected override void OnStop()
        {
            StateMachine.FreeSpin.ParamedEntered -= OnStartFreespins;
            StateMachine.BeginFreeSpins.ParamedEntered -= OnStartFreespins;
            StateMachine.EndOfFreeSpins.ParamedEntered -= OnEndFreespins;
            base.OnStop();
        }

        private void OnEndFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            _betManager.SetBetsFeaturesMode(BetsFeaturesMode.AverageBetCalculation);
            (_betManager as IUpdatebleBetManager)?.ActualizeFeatures();
        }

        private void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            var values = GetAverageTotalBetValues(current);
            // With no values the bet manager is left unchanged; with several, only the first is
            // used.
            if (values.Any())
            {
                _betManager.SetBetsFeaturesMode(BetsFeaturesMode.ConcreteBetValue);
                _betManager.SetTotalBet(values.First());
            }
        }

        private static long[] GetAverageTotalBetValues(SpinResponseEx spinResponse)
        {
            // ToArray makes sure the filtered sequence is read only once, even though Any and
            // First are both called on it.
            return spinResponse.FeaturesTrigger.
                ByTriggerType("CHECKPOINT").
                ByTargetType("USER").
                GetValues<long>(GameNRE.Model.FeaturesType.CurrentTotalBet).ToArray();
        }
    }
}
