/*
 * Drives one tooltip through the states None, Show, Idle and Hide by queueing its content's
 * animations on an animation player and reacting when they finish. Show loads the content, fills
 * it with the payload and plays the show animation. When that ends, an optional looping idle
 * animation starts on a second channel and a timeout delay starts on the main channel. The timeout
 * or a Hide call stops both channels and runs the hide animation, whose end returns the state to
 * None. Initialize must run before Show, because the player is only set there.
 */
using System;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Implementations
{
    public class Tooltip : ITooltip
    {
        public string Id { get; }
        
        public TooltipConfiguration Configuration { get; }

        public TooltipState State { get; private set; }
        
        /// <summary>
        /// An inactive tooltip reports an empty rectangle rather than its content's size.
        /// </summary>
        public Monosyne.Rectangle Size => IsActive ? _tooltipContent.Size : Monosyne.Rectangle.Empty;

        public bool IsActive => State != TooltipState.None;
        
        private readonly ITooltipContent _tooltipContent;
        private readonly string _channelId;
        private readonly string _idleChannelId;

        private BRITEVEX.AnimationPlayer.Contracts.IChannelControllable _animationPlayer;

        private bool _waitFinished;

        public Tooltip(string id, ITooltipContent tooltipContent, TooltipConfiguration configuration)
        {
            Id = id;
            Configuration = configuration;
            _tooltipContent = tooltipContent;
            _channelId = id;
            // The idle loop gets its own channel so it can run alongside the timeout delay on the
            // main channel, and the suffix keeps the two channel names distinct.
            _idleChannelId = id + "idle";

            State = TooltipState.None;
        }
        
        public void Initialize(TooltipInitializeContext initializeContext)
        {
            _animationPlayer = initializeContext.AnimationPlayer;
            
            _tooltipContent.Initialize(initializeContext);
        }

        public async void Show(ITooltipDto payload)
        {
            // Only a tooltip in None can be shown, so calls made while it is showing, idling or
            // hiding are ignored.
            if (State == TooltipState.None)
            {
                // The state is set before awaiting the load so that repeated Show calls made
                // during loading are ignored.
                State = TooltipState.Show;
                
                await _tooltipContent.Load();

                // Hide or Dispose may change the state while the content loads, in which case the
                // payload is not applied and no animation starts.
                if (State != TooltipState.Show)
                {
                    return;
                }
                
                _tooltipContent.SetInfo(payload);
                
                ShowAnimation();
            }
        }
        
        public void Hide()
        {
            // Hiding starts only from Show or Idle, so a second Hide during the hide animation, or
            // a Hide on an inactive tooltip, does nothing.
            if (State != TooltipState.Hide && State != TooltipState.None)
            {
                State = TooltipState.Hide;
                
                // Both channels are stopped so the hide animation replaces whatever show, idle or
                // timeout animation was running.
                _animationPlayer.StopChannel(_channelId);
                _animationPlayer.StopChannel(_idleChannelId);
                
                HideAnimation();
            }
        }
        
        public void Dispose()
        {
            _tooltipContent.DisposeIfNotNull();
            State = TooltipState.None;

            // The player is null if Initialize was never called.
            if (_animationPlayer != null)
            {
                _animationPlayer.StopChannel(_channelId);
                _animationPlayer.StopChannel(_idleChannelId);
            }
        }
        
        private AbstractIntervalAction GetShowAnimation()
        {
            return _tooltipContent.GetWaitStateAnimation(Configuration.ShowState);
        }
        
        private AbstractIntervalAction GetHideAnimation()
        {
            // Waits for the hide state, then switches the content back to its default state, ready
            // for the next show.
            return new SeriesAction(_tooltipContent.GetWaitStateAnimation(Configuration.HideState), _tooltipContent.GetChangeStateAnimation(Configuration.DefaultState));
        }

        private AbstractIntervalAction GetIdleAnimation()
        {
            // Switches to the static state and then waits out the idle state, and one such pass
            // makes one idle cycle.
            return new SeriesAction(_tooltipContent.GetChangeStateAnimation(Configuration.StaticState),
                _tooltipContent.GetWaitStateAnimation(Configuration.IdleState));
        }

        private AbstractIntervalAction GetWaitAnimation()
        {
            return new BRITEVEX.AnimationActions.DelayAction(Configuration.TimeOut);
        }

        /// <summary>
        /// Each animation is queued, started and given its completion handler on the named channel,
        /// in that order.
        /// </summary>
        private void PlayAnimationAndSubscribe(string channelId, AbstractIntervalAction animation, Action<string> action)
        {
            _animationPlayer.AddInChannel(channelId, animation);
            _animationPlayer.PlayChannel(channelId);
            _animationPlayer.RegisterOnChannelFinished(channelId, action);
        }

        private void ShowAnimation()
        {
            State = TooltipState.Show;
            PlayAnimationAndSubscribe(_channelId, GetShowAnimation(), OnShowEnd);
        }
        
        private void OnShowEnd(string channelId)
        {
            // The tooltip moves on only if nothing changed the state during the show animation;
            // for example, a Hide during that animation leaves the state at Hide, so no idle phase
            // starts.
            if (State == TooltipState.Show)
            {
                State = TooltipState.Idle;
                IdleAnimation();
            }
        }
        
        private void IdleAnimation()
        {
            // Cleared at the start of each idle phase; OnWaitEnd sets it and OnIdleRepeat reads it
            // when choosing the handler for the next cycle.
            _waitFinished = false;
            if (Configuration.HasIdleState)
            {
                PlayAnimationAndSubscribe(_idleChannelId, GetIdleAnimation(), OnIdleRepeat);
            }
            PlayAnimationAndSubscribe(_channelId, GetWaitAnimation(), OnWaitEnd);
        }

        private void OnIdleRepeat(string channelId)
        {
            if (State == TooltipState.Idle)
            {
                // Each finished cycle queues another one, and once the timeout has ended the new
                // cycle gets OnIdleEnd, so the tooltip hides after one more full cycle rather than
                // partway through a cycle.
                PlayAnimationAndSubscribe(_idleChannelId, GetIdleAnimation(), _waitFinished ? OnIdleEnd : OnIdleRepeat);
            }
        }
        
        private void OnIdleEnd(string channelId)
        {
            if (State == TooltipState.Idle)
            {
                Hide();
            }
        }
        
        private void OnWaitEnd(string channelId)
        {
            // A TimeOut of zero never ends the idle phase here, so such a tooltip stays visible
            // until Hide is called from outside.
            if (State == TooltipState.Idle && Configuration.TimeOut > 0)
            {
                _waitFinished = true;
                // Without an idle loop the tooltip hides at once, while with one the hide waits
                // for OnIdleEnd.
                if (!Configuration.HasIdleState)
                {
                    Hide();
                }
            }
        }

        private void HideAnimation()
        {
            PlayAnimationAndSubscribe(_channelId, GetHideAnimation(), OnHideEnd);
        }

        private void OnHideEnd(string channelId)
        {
            // The end of the hide animation makes the tooltip inactive and able to be shown again.
            State = TooltipState.None;
        }
    }
}
