/*
 * Turns touch gestures on a widget into cheat choices for a spin. A horizontal swipe, when
 * CanSwipe is set, raises Swipe and then stores in Cheat the SpinCheat mapped to the reel under
 * the touch. A long touch raises LongTouch only when that reel maps to CustomCheat. Subclasses map
 * touches to reels through GetReelIndex and feed their touch events to ProcessTouch. The
 * reel-to-cheat map comes from the injected config, or the five-reel table when none is given.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Events;
using Monosyne.Input;
using SF.Common.Model.Game;

namespace BRITEVEX.Machines.UI.Controls
{
    public abstract class AbstractCheatArea : WidgetNode
    {
        /// <summary>
        /// Both events start with a no-op handler, so they can be raised without a null check.
        /// </summary>
        public event Action Swipe = () => { };
        public event Action LongTouch = () => { };

        public SpinCheat Cheat { get; set; }

        private readonly IReelCheatConfig _reelCheatConfig;

        protected AbstractCheatArea(Game game, IReelCheatConfig reelCheatConfig = null)
            : base(game)
        {
            _reelCheatConfig = reelCheatConfig ?? ReelCheatConfig.FiveReelCheatConfig;
        }

        public bool CanSwipe { get; set; }

        protected abstract int GetReelIndex(int engine, Touch touch);

        protected SpinCheat GetCheat(int reelIndex)
        {
            if (_reelCheatConfig.ReelCheatList.ContainsKey(reelIndex))
                return _reelCheatConfig.ReelCheatList[reelIndex];

            // Reels absent from the config resolve to SpinCheat.None instead of throwing.
            return SpinCheat.None;
        }

        protected void ProcessTouch(int engine, AbstractTouchEvent e)
        {
            var swipeEvent = e as SwipeEvent;

            if (CanSwipe && swipeEvent != null)
            {
                if (swipeEvent.Direction == SwipeDirection.Right ||
                    swipeEvent.Direction == SwipeDirection.Left)
                {
                    // Swipe is raised before Cheat is updated, so a Swipe handler still sees the
                    // previous cheat.
                    Swipe();
                    OnActivateCheat(engine, e.Touch);
                    swipeEvent.Accept();
                }
            }

            var longTapEvent = e as LongTouchEvent;
            if (longTapEvent != null)
            {
                var reelIndex = GetReelIndex(engine, longTapEvent.Touch);
                if (IsCheatConfigFromDevice(reelIndex))
                {
                    longTapEvent.Accept();
                    LongTouch();
                }

                longTapEvent.Accept();
            } 
        }

        private bool IsCheatConfigFromDevice(int reelIndex)
        {
            return _reelCheatConfig.ReelCheatList.ContainsKey(reelIndex) && _reelCheatConfig.ReelCheatList[reelIndex] == SpinCheat.CustomCheat;
        }

        private void OnActivateCheat(int engine, Touch touch)
        {
            Cheat = GetCheat(GetReelIndex(engine, touch));
        }
    }
}
