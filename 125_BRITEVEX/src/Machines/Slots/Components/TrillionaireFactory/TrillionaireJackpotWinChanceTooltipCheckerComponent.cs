/*
 * Answers the jackpot win chance tooltip's check by reading TrillionaireFactoryComponent's status;
 * it returns true only when that status is Initialized.
 */
using BRITEVEX.ContributiveBonus.Api;
using BRITEVEX.Machines.Slots.Components.Tooltips.JackpotWinChanceTooltip;


namespace BRITEVEX.Machines.Slots.Components.TrillionaireFactory
{
    public class TrillionaireJackpotWinChanceTooltipCheckerComponent : SlotComponentBase, IJackpotWinChanceTooltipChecker
    {
        private readonly TrillionaireFactoryComponent _trillionaireFactoryComponent;
        
        public TrillionaireJackpotWinChanceTooltipCheckerComponent(TrillionaireFactoryComponent trillionaireFactoryComponent)
        {
            _trillionaireFactoryComponent = trillionaireFactoryComponent;
        }

        public bool IsFeatureInitialized() => _trillionaireFactoryComponent.ModuleInitializationStatus == InitializeType.Initialized;
    }
}
