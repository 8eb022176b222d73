// Written from the program's callers: the part of 064's SlotRootController that the tree does not hold: the machine's scene
// (the snapshot back node the jackpot looks up by its id, holding the root view, which holds the game view the slot's
// controllers draw on and the top panel's view) and where a bonus game's result leads (its completion hands the win to
// the slot, a replay goes back through the bonus preloader, a stop returns to the lobby).
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Machines.Controllers;

namespace BRITEVEX.Machine.SSFF
{
    public partial class SlotRootController
    {
        private void InitSlotScene()
        {
            _snapshotBack = new SnapshotBackNode(_game) { Id = "MachineGameController._snapshotBack" };
            _rootView = new ContainerNode(_game) { Id = "MachineGameController._rootView" };
            _gameView = new ContainerNode(_game) { Id = "MachineGameController._gameView" };
            _topPanelView = new ContainerNode(_game) { Id = "MachineGameController._topPanelView" };
            _rootView.AddChild(_gameView);
            _rootView.AddChild(_topPanelView);
            _snapshotBack.AddChild(_rootView);

            // The machine's root canvas: its root view is the layer the jackpot and the snapshots work on.
            var rootCanvas = new BRITEVEX.Contracts.Property.CanvasFactory();
            rootCanvas.SetContainer((int)BRITEVEX.Jackpot.API.Events.CompositeControllerCanvas.SnapshotLayer, _rootView);
            _canvasFactoryRegister.RegisterFactoryWithId(nameof(SlotCompositeController), rootCanvas);
        }

        private Task RedirectBonusGameController(BonusGameController.ResultBase result)
        {
            switch (result)
            {
                case BonusGameController.CompleteResult completeResult:
                    return ProcessBonusGameControllerComplete(completeResult);
                case BonusGameController.ReplayBonusResult replayResult:
                    return ProcessReplayBonus(replayResult);
                case BonusGameController.StopResult _:
                    return RedirectToDefaultArenaTask();
            }

            throw new NotSupportedException();
        }
    }
}
