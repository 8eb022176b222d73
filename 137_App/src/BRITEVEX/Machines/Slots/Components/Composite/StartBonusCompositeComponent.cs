// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Composite.StartBonusCompositeComponent is used here
// but not held by this program. It starts the slot's bonus game when the game state machine enters its bonus state (and
// restores one on its recovery state), through the slot's bonus starter (IStartBonusGameHandler): the one registered under
// that contract, or else the one the slot registers as IIgnoreBonusGame (the default component set's StartBonusGameComponent).
using Autofac;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    public partial class StartBonusCompositeComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.Bonus.ParamedEntered += OnBonusEntered;
            StateMachine.BonusRecovery.ParamedEntered += OnBonusRecoveryEntered;
        }

        protected override void OnStop()
        {
            StateMachine.Bonus.ParamedEntered -= OnBonusEntered;
            StateMachine.BonusRecovery.ParamedEntered -= OnBonusRecoveryEntered;
            base.OnStop();
        }

        private IStartBonusGameHandler Handler => Scope.ResolveOptional<IStartBonusGameHandler>()
            ?? Scope.ResolveOptional<IIgnoreBonusGame>() as IStartBonusGameHandler;

        private void OnBonusEntered(SpinResponseEx current, SpinResponseEx previous) => Handler?.HandleBonusEntered(current, previous);

        private void OnBonusRecoveryEntered(SpinResponseEx current, SpinResponseEx previous) => Handler?.HandleBonusRecoveryEntered(current, previous);
    }
}
