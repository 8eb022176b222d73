/*
 * Emotion sounds component that chooses its emotions root by team, taking the pearl root for
 * pearl-team users, and then moves that root from its original parent to the root scene.
 * IsPearlTeam is read only once, during initialization, so the team answer must already be set by
 * then.
 */
namespace BRITEVEX.Machines.Games.Game477.Slot.Sounds
{
    using Monosyne;
    using Slots.Components;
    using Slots.Games.Common.PostponedEmotionSounds;

    /// <inheritdoc />
    public class RubyVsPearlEmotionsGameComponent : PostponedCustomEmotionSoundsComponent
    {
        private readonly RubyVsPearlTeamSelectionComponent _rubyVsPearlTeamSelectionComponent;

        public RubyVsPearlEmotionsGameComponent(Game game, BetManager betManager, RubyVsPearlTeamSelectionComponent rubyVsPearlTeamSelectionComponent)
            : base(game, betManager)
        {
            _rubyVsPearlTeamSelectionComponent = rubyVsPearlTeamSelectionComponent;
        }

        /// <inheritdoc />
        protected override void OnInitialize()
        {
            this.InitEmotionsRoot(this._rubyVsPearlTeamSelectionComponent.IsPearlTeam ? "emotion_pearl" : "emotion");

            // The root is removed from its current parent before it is added to the root scene; a
            // null root or parent here throws NullReferenceException.
            this.EmotionsRoot.Parent.RemoveChild(this.EmotionsRoot);
            GameEnvironment.RootScene.AddChild(this.EmotionsRoot);
        }
    }
}
