/*
 * Drives a free-spin bottom panel. The constructor collects every text node for each known id, so
 * one setter updates all copies of the balance, win, total win, multiplier and spins-left texts at
 * once. Show and Hide post state-machine events to the root only when it is a ControlNode with a
 * state machine. AnimateMultiplier plays the 'multiplier_anim' node when one was found. Hide and
 * SetBalance are virtual so subclasses can change them.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.TextResources;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace BRITEVEX.Machines.UI.Panels
{
    public class FreeSpinBottomPanel : ICustomBottomPanel
    {
        protected readonly ControlNode Node;
        protected readonly List<BitmapTextNode> BalanceTexts;
        protected readonly List<BitmapTextNode> WinTexts;
        protected readonly List<BitmapTextNode> TotalWinTexts;
        protected readonly List<BitmapTextNode> MultiplierTexts;
        protected readonly List<BitmapTextNode> SpinsLeftTexts;

        private readonly ControlNode _multiplier;

        public FreeSpinBottomPanel(ContainerNode sceneObject)
        {
            // The as-cast leaves Node null when the scene object is not a ControlNode, and Show
            // and Hide then do nothing.
            Node = sceneObject as ControlNode;
            BalanceTexts = sceneObject.FindAllById<BitmapTextNode>("balance_text");
            WinTexts = sceneObject.FindAllById<BitmapTextNode>("win_text");
            TotalWinTexts = sceneObject.FindAllById<BitmapTextNode>("total_win_text");
            MultiplierTexts = sceneObject.FindAllById<BitmapTextNode>("multiplier_text");
            SpinsLeftTexts = sceneObject.FindAllById<BitmapTextNode>("spins_left_text");
            // When this is null, AnimateMultiplier does nothing.
            _multiplier = sceneObject.BfSearch<ControlNode>("multiplier_anim");
        }

        public void Show()
        {
            if (Node?.StateMachine != null)
                Node.PostStateMachineEvent("show");
        }

        public virtual void Hide()
        {
            if (Node?.StateMachine != null)
                Node.PostStateMachineEvent("hide");
        }

        public void SetMultiplier(int value)
        {
            foreach (var text in MultiplierTexts)
                text.TextLineRenderer.Text = "x" + value.ToCommaSeparatedString();
        }

        public void AnimateMultiplier()
        {
            if (_multiplier == null) return;
            _multiplier.StateMachine.SendEvent(new Monosyne.Events.ParamEvent<string>("playState"));
        }

        public void SetTotalWin(double amount, bool fractional = false)
        {
            foreach (var item in TotalWinTexts)
                item.TextLineRenderer.Text = amount.ToString(fractional ? "#,0.00" : "#,0", CultureInfo.InvariantCulture);
        }

        public void SetWin(double amount, bool fractional = false)
        {
            foreach (var item in WinTexts)
                item.TextLineRenderer.Text = amount.ToString(fractional ? "#,0.00" : "#,0", CultureInfo.InvariantCulture);
        }

        public virtual void SetBalance(double balance)
        {
            // Below ten million the balance is floored and shown with
            // AppResources.CoinsBalanceFormat. From ten million up it is rounded half away from
            // zero and comma-separated, e.g. 12345678.5 becomes 12345679 before formatting.
            if (balance < 10000000)
            {
                foreach (var item in BalanceTexts)
                    item.TextLineRenderer.Text = Math.Floor(balance).ToString(AppResources.CoinsBalanceFormat, CultureInfo.InvariantCulture);
            }
            else
            {
                var value = Math.Round(balance, MidpointRounding.AwayFromZero);
                foreach (var item in BalanceTexts)
                    item.TextLineRenderer.Text = value.ToCommaSeparatedString();
            }
        }

        public void SetSpinsLeft(int value)
        {
            foreach (var item in SpinsLeftTexts)
                item.TextLineRenderer.Text = value.ToCommaSeparatedString();
        }
    }
}
