/*
 * Holds the timing of one mole step and turn. The moving part of a step is whatever remains of
 * StepDuration after the start and end delays.
 */
namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models
{
    public class MoleSettings
    {
        public int StepStartDuration;
        public int StepEndDuration;
        public int TurnDuration;
        public int StepDuration;

        /// <summary>
        /// For example, StepDuration 600 with a start of 100 and an end of 50 leaves 450 for
        /// moving.
        /// </summary>
        public int StepMovingDuration => StepDuration - StepStartDuration - StepEndDuration;
    }
}
