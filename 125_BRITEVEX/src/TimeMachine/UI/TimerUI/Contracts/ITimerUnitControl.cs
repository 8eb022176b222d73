/*
 * One timer digit control with separate set and update calls.
 */
namespace BRITEVEX.TimeMachine.UI.TimerUI.Contracts
{
    public interface ITimerUnitControl
    {
        void SetValue(int value);
        void UpdateValue(int value);
    }
}
