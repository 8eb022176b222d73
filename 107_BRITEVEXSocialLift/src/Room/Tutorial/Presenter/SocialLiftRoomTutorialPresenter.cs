/*
 * Drives the tutorial view: a seat tooltip with glowing free chairs, and a changing-floor tooltip.
 * Shown flags make repeated show calls no-ops, and a master flag lets a floor tooltip shown with
 * master rights ignore non-master hide calls. Chair glow is replayed on every chair in a set each
 * time the blinking timer fires, so the set decides which chairs blink.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Room.View.Contract;
using BRITEVEX.SocialLift.Room.View.Presenter;
using SF.Common.Utils;
using System.Collections.Generic;

namespace BRITEVEX.SocialLift.Room.Tutorial.Presenter
{
    public class SocialLiftRoomTutorialPresenter : PresenterBase<ISocialLiftRoomTutorialView>, ISocialLiftRoomTutorialPresenter, ISocialLiftChangeFloorTooltipPresenter
    {
        private bool _seatingTooltipShown;
        private bool _changeFloorTooltipShown;
        /// <summary>
        /// True when the current floor tooltip was shown with showByMaster, which blocks hides made
        /// without hideByMaster.
        /// </summary>
        private bool _tooltipShownByMaster;
        private readonly HashSet<int> _blinkingChairs = new HashSet<int>();
        private readonly TutorialBlinkingTimer _chairsAnimationTimer;
        
        /// <summary>
        /// Expose the base presenter's container and view through the interface.
        /// </summary>
        ContainerNode ISocialLiftRoomTutorialPresenter.ViewContainer
        {
            get { return ViewContainer; }
        }

        ISocialLiftRoomTutorialView ISocialLiftRoomTutorialPresenter.View
        {
            get { return View; }
        }
        
        public SocialLiftRoomTutorialPresenter(PresenterParameters parameters) : base(parameters)
        {
            _chairsAnimationTimer = new TutorialBlinkingTimer(ViewContainer.GetFramePulse());
            _chairsAnimationTimer.ShowAnimation += OnShowAnimation;
        }

        private void OnShowAnimation()
        {
            _blinkingChairs.Each(id => View.PlayChairGlowAnimation(id));
        }

        public void PlayChairGlowAnimation(int[] freeMachineIds)
        {
            // Checks every chair index from 0 to MachineCount - 1: free ones join the blinking set
            // and glow on the next timer pulse, the rest leave it and stop at once. Example: four
            // machines and free ids {1, 3} leave {1, 3} blinking and stop 0 and 2; ids outside the
            // range are ignored.
            for (var i = 0; i < View.MachineCount; i++)
            {
                if (freeMachineIds.Contains(i))
                {
                    _blinkingChairs.Add(i);
                    continue;
                }
                
                _blinkingChairs.Remove(i);
                View.StopChairGlowAnimation(i);
            }
        }
        
        public Task ShowTooltipSeatMachine()
        {
            if (_seatingTooltipShown)
            {
                return Task.CompletedTask;
            }
            
            // The blinking cycle starts only on the first show; HideSeatTutorial resets the flag
            // so the next show restarts it.
            _chairsAnimationTimer.Start();
            
            _seatingTooltipShown = true;
            
            return View.ShowTooltipSeatMachine();
        }

        public void ShowChangingFloorTooltip(bool showByMaster)
        {
            if (_changeFloorTooltipShown)
            {
                // A repeat call can raise the tooltip to master ownership but never lowers it.
                if (showByMaster)
                {
                    _tooltipShownByMaster = showByMaster;       
                }
                return;
            }
            
            _changeFloorTooltipShown = true;
            _tooltipShownByMaster = showByMaster;
            View.ShowTooltipChangeFloor();
        }

        public void HideChangingFloorTooltip(bool hideByMaster)
        {   
            if (!hideByMaster && _tooltipShownByMaster)
            {
                return;
            }
            
            _changeFloorTooltipShown = false;
            _tooltipShownByMaster = false;
            View.HideTooltipChangeFloor();
        }
        
        public void HideSeatTutorial()
        {
            // Stopping the timer and clearing the set means no later ShowAnimation call can
            // relight a chair after all glows are stopped.
            _seatingTooltipShown = false;
            _chairsAnimationTimer.Stop();
            _blinkingChairs.Clear();
            View.StopAllChairGlowAnimation();
            View.HideTooltipSeatMachine();
        }
        
        protected override void OnViewDispose()
        {
            base.OnViewDispose();
            // Stops the timer and detaches the handler so the disposed view is no longer driven.
            _chairsAnimationTimer.Dispose();
            _chairsAnimationTimer.ShowAnimation -= OnShowAnimation;
        }
    }
}
