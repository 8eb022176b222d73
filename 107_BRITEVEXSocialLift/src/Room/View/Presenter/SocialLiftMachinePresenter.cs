/*
 * Binds one machine slot, identified by its index, to the shared machines view. Each command
 * forwards that index to the matching view method. A click on that slot's node is raised again as
 * MachineSelected, carrying the same index. The click handler is attached in the constructor, so
 * View.Machines must already contain _machineId when the presenter is built.
 */
using BRITEVEX.SocialLift.Room.View.Contract;
using BRITEVEX.SocialLift.Room.Model;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.SocialLift.Room.View.Presenter
{
  using Monosyne;
  using System;

  public class SocialLiftMachinePresenter : PresenterBase<ISocialLiftMachinesView>, ISocialLiftMachinePresenter
  {
    public int MachineId => _machineId;
    private readonly int _machineId;

    public event Action<int> MachineSelected = delegate { };

    public SocialLiftMachinePresenter(PresenterParameters parameters, int machineId)
      : base(parameters)
    {
      _machineId = machineId;
      Subscribe();
    }

    private void Subscribe()
    {
      // The lambda captures _machineId, so each presenter reports only its own slot.
      View.Machines[_machineId].Clicked += () => MachineSelected(_machineId);
    }

    public void ShowIndication(MachineIndicationType indicationType, bool withAppearanceAnimation)
    {
      View.ShowMachineStateIndication(_machineId, indicationType, withAppearanceAnimation);
    }

    public void StartSpinningAnimation()
    {
      View.PlaySpinningAnimation(_machineId);
    }

    public void SelectMachine()
    {
      View.SelectMachine(_machineId);
    }

    public void UnselectMachine()
    {
      View.UnselectMachine(_machineId);
    }

    /// <summary>
    /// Enabling a slot also stops its spinning animation and clears its selection, so it leaves
    /// this call neither spinning nor selected.
    /// </summary>
    public void EnableMachine()
    {
      View.EnableMachine(_machineId);
      View.StopSpinningAnimation(_machineId);
      View.UnselectMachine(_machineId);
    }

    public void DisableMachine()
    {
      View.DisableMachine(_machineId);
    }
  }
}
