/*
 * One room machine: exposes its id, raises MachineSelected with an int, shows an indication,
 * starts spinning and selects, unselects, enables or disables itself, whereas
 * ISocialLiftMachinesView takes the machine id on each call.
 */
using BRITEVEX.SocialLift.Room.Model;
using System;

namespace BRITEVEX.SocialLift.Room.View.Presenter
{
    public interface ISocialLiftMachinePresenter
    {
        int MachineId { get; }

        event Action<int> MachineSelected;

        void ShowIndication(MachineIndicationType indicationType, bool withAppearanceAnimation);

        void StartSpinningAnimation();

        void SelectMachine();

        void UnselectMachine();

        void EnableMachine();

        void DisableMachine();
    }
}
