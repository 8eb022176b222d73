/*
 * A winner element whose per-winner animation plays the final fade-in, waits four seconds on the
 * node's frame pulse, then posts "Hide". The 18-second base timing does not apply here.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Jackpot.API.Model;
using Monosyne.Ext;
using TtfTextNode = Monosyne.Scene.V3.Widgets.TtfTextNode;

namespace BRITEVEX.Jackpot.View.UI
{
    internal class JackpotEligibilityWinnerElement : JackpotWinnerElement
    {
        public JackpotEligibilityWinnerElement(JackpotPoolType type, ControlNode winnerObject, TtfTextNode winnerNameTxt) 
            : base(type, winnerObject, winnerNameTxt)
        {
        }
        
        protected async override Task ShowWinnerAnimation(string name)
        {
            WinnerObject.PostStateMachineEvent("ShowFinalFadeIn");
            await GameTimer.Wait(TimeSpan.FromSeconds(4), WinnerObject.FramePulse);
            WinnerObject.PostStateMachineEvent("Hide");
        }
    }
}
