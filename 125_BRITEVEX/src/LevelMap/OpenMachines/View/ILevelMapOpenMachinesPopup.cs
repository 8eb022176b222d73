/*
 * Runs the open machines popup: a Unit result content view that shows and hides, raises collect,
 * close and displayed events, sets a machine icon from a GameModel and an int number, and sets the
 * machine amount.
 */
using Monosyne;
using System;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.LevelMap.OpenMachines.View
{
    public interface ILevelMapOpenMachinesPopup :
        IContentViewWithResult<Unit, AbstractNode>, IDisposableOwner
    {
        event Action CollectClicked;
        event Action CloseClicked;
        event Action Displayed;
        void SetMachineIcon(GameModel gameIconNode, int number);
        void Show();
        void Hide();
        void SetMachinesAmount(int quantity);
    }
}
