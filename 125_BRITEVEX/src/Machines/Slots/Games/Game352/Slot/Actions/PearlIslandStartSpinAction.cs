/*
 * Start-spin action for this game. It keeps the base class's behaviour except for the sound step:
 * GetSoundAction returns a zero-length empty action. The sound given to the constructor still
 * reaches the base class, but no sound is played through GetSoundAction.
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Actions
{
    #region using directives

    using Machines.Slots.Components.Actions.FreeFall;
    using Monosyne.Actions.Interval;
    using global::ReelsEngine;
    using global::ReelsEngine.BaseGame.Config;
    using global::ReelsEngine.BaseGame.ReelNetAPI;
    using global::ReelsEngine.BaseGame.Serialization;
    using global::ReelsEngine.Sounds;
    using global::ReelsEngine.States;
    using BRITEVEX.ReelsEngine;

    #endregion

    internal class PearlIslandStartSpinAction : StartSpinAction
    {
        public PearlIslandStartSpinAction(ReelEngine engine, IReelAnimationActivator anticipatorActivator, IAnticipationConfig config, IReelsLinesObject lineRenderer,
            Monosyne.Scene.V3.SoundPlayerNode sound, ISpinConfig spinConfig) : base(engine, anticipatorActivator, config, lineRenderer, sound, spinConfig)
        {
        }

        protected override AbstractIntervalAction GetSoundAction()
        {
            return new EmptyIntervalAction(0f);
        }
    }
}
