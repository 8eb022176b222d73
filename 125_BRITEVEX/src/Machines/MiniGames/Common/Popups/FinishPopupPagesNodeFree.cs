/*
 * A finish popup that does not need a node with id pages: it drives the first ControlNode found in
 * the scene instead. It logs whether that node and its win and lose states exist before switching
 * to the state for the win type. Hide behaviour, share highlighting and animation are not
 * forwarded and stay at the base defaults of false.
 */
using System;
using System.Linq;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using NewMinigameEngine.Core;
using XLog;

namespace BRITEVEX.Machines.MiniGames.Common.Popups
{
    public class FinishPopupPagesNodeFree : FinishPopupBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("FinishPopupPagesNodeFree");

        public FinishPopupPagesNodeFree
            (string formula,
             string totalWin,
             string[] totalWinIdIds,
             string[] formulaTextIdIds,
             bool machinePopupSharingEnabled,
             WinType winType = WinType.None,
             string backButtonId = "btn_backToGame",
             string shareCheckBoxId = "ckx_share",
             string scenePath = "bonus/win/scene.object",
             Action<SceneBase> customInitAction = null,
             bool hasShare = true)
            : base
                (formula,
                totalWin,
                totalWinIdIds, formulaTextIdIds,
                machinePopupSharingEnabled,
                winType, backButtonId, shareCheckBoxId,
                scenePath, customInitAction,
                hasShare)
        {

        }

        protected override void InitPageState()
        {
            // FirstOrDefault gives null when the scene holds no ControlNode.
            var control = Scene.FindByType<ControlNode>().FirstOrDefault();

            if (ReferenceEquals(control, null))
            {
                Log.Error("Scene is NULL");
            }
            else
            {
                if(ReferenceEquals( control.StateMachine, null)){
                    Log.Error("Scene.StateMachine is NULL");
                }else{
                    // These lookups only feed the log line, and the switch below does not depend
                    // on them.
                    var loseState = control.StateMachine.FindStateById("lose");
                    var winState = control.StateMachine.FindStateById("win");

                    Log.Info(string.Format("Popap winState = {0}, loseState = {1}", winState!=null, loseState != null));
                }
            }

            // As in the base class, WinType.None changes no state.
            switch (_pageState)
            {
                case WinType.SmallWin:
                    control.ToState("small_win");
                    break;
                case WinType.BigWin:
                    control.ToState("big_win");
                    break;
                case WinType.Lose:
                    control.ToState("lose");
                    break;
                case WinType.Win:
                    control.ToState("win");
                    break;
            }
        }
    }
}
