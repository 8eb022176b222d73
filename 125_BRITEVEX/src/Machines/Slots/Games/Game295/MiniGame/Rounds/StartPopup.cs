/*
 * Start popup for the game 295 minigame that loads the intro scene, with AnimateBug moving the
 * "bug" node to its "anim" state and returning that state change's task.
 */
using BRITEVEX.Machines.MiniGames.Common.Popups;
using System.Threading.Tasks;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Game295.MiniGame.Rounds
{
    public class StartPopup : StartPopupBase
    {
        public StartPopup()
            : base("start", "bonus/intro/scene.object")
        {

        }

        public Task AnimateBug()
        {
            return Scene.FindById<ControlNode>("bug").ToStateAsync("anim");
        }
    }
}
