/*
 * Welcome sound component that returns a pearl-specific welcome sound id when the team selection
 * component reports a pearl-team user, and the base id in all other cases.
 */
namespace BRITEVEX.Machines.Games.Game477.Slot.Sounds
{
    using BRITEVEX.Machines.Slots.Components;
    using global::EventBus;

    /// <inheritdoc />
    public class RubyVsPearlWelcomeSoundComponent : WelcomeSoundComponent
    {
        private readonly RubyVsPearlTeamSelectionComponent _rubyVsPearlTeamSelectionComponent;

        public RubyVsPearlWelcomeSoundComponent(
            RubyVsPearlTeamSelectionComponent rubyVsPearlTeamSelectionComponent,
            IEventBusPublisher publisher)
            : base(publisher)
        {
            this._rubyVsPearlTeamSelectionComponent = rubyVsPearlTeamSelectionComponent;
        }

        /// <inheritdoc />
        protected override string GetWelcomeSoundId()
            => this._rubyVsPearlTeamSelectionComponent.IsPearlTeam ? "welcome_sound_pearl" : base.GetWelcomeSoundId();
    }
}
