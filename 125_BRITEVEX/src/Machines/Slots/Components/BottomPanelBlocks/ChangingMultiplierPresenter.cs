/*
 * Connects a multiplier-changer button block to the bet manager. Its clicks step the total bet
 * through the same IncreaseTotalBet and DecreaseTotalBet calls the bet buttons use, but they play
 * the multiplier sounds. A long press starts an ActionRepeater that calls the click handler on a
 * GameTimer until the touch ends, the button is disabled or the total bet reaches MaxTotalBet or
 * MinTotalBet. The constructor shows the block and subscribes six button events. Dispose stops
 * both repeaters before removing those subscriptions.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Monosyne;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class ChangingMultiplierPresenter : IBottomPanelButtonsPresenter
    {
        /// <summary>
        /// Interval passed to each repeater's GameTimer, shared by both directions.
        /// </summary>
        private const int RepeatInterval = 100;

        private readonly IMultiplierChangerButtonsBlock _buttonsBlock;
        private readonly BetManager _betManager;
        private readonly BottomPanelSounds _bottomPanelSounds;

        /// <summary>
        /// Held-button repeaters: a long click starts them, and the long-tap-up event or the stop
        /// predicate ends them.
        /// </summary>
        private readonly ActionRepeater _increaseLongClickRepeater;
        private readonly ActionRepeater _decreaseLongClickRepeater;

        public ChangingMultiplierPresenter(BottomPanelItemFactory factory, IMultiplierChangerButtonsBlock buttonsBlock, BetManager betManager, BottomPanelSounds bottomPanelSounds)
        {
            // The panel item is made from the block once and kept in Item.
            Item = factory.Create(buttonsBlock);

            _buttonsBlock = buttonsBlock;
            _betManager = betManager;
            _bottomPanelSounds = bottomPanelSounds;

            // The block is made visible at construction, before any events are hooked.
            buttonsBlock.Show();

            _buttonsBlock.MultiplierIncreaseClick += OnIncreaseClick;
            _buttonsBlock.MultiplierDecreaseClick += OnDecreaseClick;
            _buttonsBlock.MultiplierIncreaseLongClick += OnIncreaseLongClick;
            _buttonsBlock.MultiplierDecreaseLongClick += OnDecreaseLongClick;
            _buttonsBlock.MultiplierIncreaseLongTapUpEvent += OnIncreaseLongTapUpEvent;
            _buttonsBlock.MultiplierDecreaseLongTapUpEvent += OnDecreaseLongTapUpEvent;

            // The increase repeat stops once the button loses Touch, gains Disabled, or the total
            // bet equals MaxTotalBet.
            _increaseLongClickRepeater = new ActionRepeater(new GameTimer(RepeatInterval), OnIncreaseClick,
                () => !_buttonsBlock.IncreaseButtonState.HasFlag(WidgetState.Touch) 
                    || _buttonsBlock.IncreaseButtonState.HasFlag(WidgetState.Disabled) 
                    || CurrentTotalBetIsMax());
            // The disabled check reads the decrease button's state; the repeat also ends on
            // release or when the total bet equals MinTotalBet.
            _decreaseLongClickRepeater = new ActionRepeater(new GameTimer(RepeatInterval), OnDecreaseClick,
                () => !_buttonsBlock.DecreaseButtonState.HasFlag(WidgetState.Touch)
                    || _buttonsBlock.DecreaseButtonState.HasFlag(WidgetState.Disabled) 
                    || CurrentTotalBetIsMin());
        }

        private bool CurrentTotalBetIsMax()
        {
            // The limits are checked on the total bet, not on a separate multiplier value, through
            // exact double equality.
            return _betManager.TotalBet.Equals(_betManager.MaxTotalBet);
        }

        private bool CurrentTotalBetIsMin()
        {
            return _betManager.TotalBet.Equals(_betManager.MinTotalBet);
        }

        public void Dispose()
        {
            // Repeaters are halted first so no pending tick changes the bet once the presenter is
            // disposed.
            _increaseLongClickRepeater.Stop();
            _decreaseLongClickRepeater.Stop();
            _buttonsBlock.MultiplierIncreaseClick -= OnIncreaseClick;
            _buttonsBlock.MultiplierDecreaseClick -= OnDecreaseClick;
            _buttonsBlock.MultiplierIncreaseLongClick -= OnIncreaseLongClick;
            _buttonsBlock.MultiplierDecreaseLongClick -= OnDecreaseLongClick;
            _buttonsBlock.MultiplierIncreaseLongTapUpEvent -= OnIncreaseLongTapUpEvent;
            _buttonsBlock.MultiplierDecreaseLongTapUpEvent -= OnDecreaseLongTapUpEvent;
        }

        private void OnDecreaseLongTapUpEvent()
        {
            _decreaseLongClickRepeater.Stop();
        }

        private void OnIncreaseLongTapUpEvent()
        {
            _increaseLongClickRepeater.Stop();
        }

        private void OnIncreaseLongClick()
        {
            _increaseLongClickRepeater.Start();
        }

        private void OnDecreaseLongClick()
        {
            _decreaseLongClickRepeater.Start();
        }
        
        private void OnDecreaseClick()
        {
            // The total bet is captured before the change so PlayClickSound can compare old and
            // new values.
            var oldBet = _betManager.TotalBet;
            _betManager.DecreaseTotalBet();
            PlayClickSound(oldBet, _betManager.TotalBet);
        }

        private void OnIncreaseClick()
        {
            var oldBet = _betManager.TotalBet;
            _betManager.IncreaseTotalBet();
            PlayClickSound(oldBet, _betManager.TotalBet);
        }

        /// <summary>
        /// For example, 10.0 to 5.0 plays the multiplier decrease sound. An unchanged value, such
        /// as 10.0 to 10.0, plays the increase sound.
        /// </summary>
        private void PlayClickSound(double oldValue, double newValue)
        {
            if (oldValue > newValue)
            {
                _bottomPanelSounds.OnMultiplierDecreaseClick();
            }
            else
            {
                _bottomPanelSounds.OnMultiplierIncreaseClick();
            }
        }

        /// <summary>
        /// Set once by the constructor.
        /// </summary>
        public BottomPanelItem Item { get; private set; }
    }
}
