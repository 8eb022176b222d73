/*
 * Machine view exposing the machines as a ButtonNode array and, keyed by machine id, showing a
 * hot, cold or no indication with optional appearance animation, starting and stopping spinning,
 * selecting, unselecting, enabling and disabling; it inherits the chair glow calls.
 */
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Room.Model;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.SocialLift.Room.View.Contract
{
    public interface ISocialLiftMachinesView : ISocialLiftMachinesGlowView, IPresenterView
    {
        ButtonNode[] Machines { get; }

        void ShowMachineStateIndication(int machineId, MachineIndicationType type, bool withAppearanceAnimation);

        void PlaySpinningAnimation(int machineId);

        void StopSpinningAnimation(int machineId);

        void SelectMachine(int machineId);

        void UnselectMachine(int machineId);

        void DisableMachine(int machineId);

        void EnableMachine(int machineId);
    }
}
