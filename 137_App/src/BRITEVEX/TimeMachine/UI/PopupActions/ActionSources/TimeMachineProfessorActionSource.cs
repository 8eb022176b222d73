using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.TimeMachine.UI.PopupActions.ActionSources
{
    /// <summary>
    /// The professor (the hero node) and his voice-overs (the random_anim node): idle loops, the random actions a tap
    /// plays ("random_0" to "random_5"), and the dialog's intro and outro.
    /// </summary>
    public class TimeMachineProfessorActionSource
    {
        public const int RandomActions = 6;

        private readonly ControlNode _hero;
        private readonly ControlNode _randomAnimation;

        public TimeMachineProfessorActionSource(ControlNode hero, ControlNode randomAnimation)
        {
            _hero = hero;
            _randomAnimation = randomAnimation;
        }

        public void Idle(bool hasSavedWin)
        {
            _hero.PostStateMachineEvent(hasSavedWin ? "idle_1" : "idle_0");
        }

        public Task PlayRandom(int index)
        {
            _randomAnimation.PostStateMachineEvent($"anim_{index}");
            return _hero.PostStateMachineEventAsync($"random_{index}");
        }

        public void DialogIntro()
        {
            _randomAnimation.PostStateMachineEvent("open_dialog");
            _hero.PostStateMachineEvent("pop_up_intro");
        }

        public void DialogOutro()
        {
            _randomAnimation.PostStateMachineEvent("close_dialog");
            _hero.PostStateMachineEvent("pop_up_outro");
        }
    }
}
