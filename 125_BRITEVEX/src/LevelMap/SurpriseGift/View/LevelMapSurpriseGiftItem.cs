/*
 * Wraps the scene nodes of one gift slot so a gift customizer can style it: a state-machine node
 * that receives state events, plus three text nodes for coins, gems and a timer.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.LevelMap.SurpriseGift.Contract;

namespace BRITEVEX.LevelMap.SurpriseGift.View
{
    public class LevelMapSurpriseGiftItem : ILevelMapRewardCustomizable
    {
        private readonly ControlNode _stateMachine;
        private readonly BitmapTextNode _coinsTxt;
        private readonly BitmapTextNode _gemsTxt;
        private readonly BitmapTextNode _timerTxt;
        private readonly Func<long, string> _ticksToTimerText;

        public LevelMapSurpriseGiftItem(ControlNode stateMachine, BitmapTextNode coinsTxt, BitmapTextNode gemsTxt, BitmapTextNode timerTxt, Func<long, string> ticksToTimerText)
        {
            _ticksToTimerText = ticksToTimerText; 
            _stateMachine = stateMachine;
            _coinsTxt = coinsTxt;
            _gemsTxt = gemsTxt;
            _timerTxt = timerTxt;
        }
        
        /// <summary>
        /// The id is posted as an event to the state-machine node, and the state it reaches depends
        /// on that node's own machine.
        /// </summary>
        public void SetState(string stateId)
        {
            _stateMachine.PostStateMachineEvent(stateId);
        }

        public void SetCoinsAmount(string txt)
        {
            _coinsTxt.TextRenderer.Text = txt;
        }

        public void SetGemsAmount(string txt)
        {
            _gemsTxt.TextRenderer.Text = txt;
        }

        /// <summary>
        /// The value is passed unchanged to the formatter supplied in the constructor, and the
        /// string that formatter returns is what gets displayed.
        /// </summary>
        public void SetTimerText(long seconds)
        {
            _timerTxt.TextRenderer.Text = _ticksToTimerText(seconds);
        }
    }
}
