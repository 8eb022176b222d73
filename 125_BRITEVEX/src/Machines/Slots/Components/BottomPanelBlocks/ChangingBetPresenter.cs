/*
 * Connects a bet-changer button block to the bet manager. A single click moves the total bet up or
 * down one step. A long press starts a repeater that keeps calling that same click handler on a
 * GameTimer until the touch ends, the button is disabled or the bet reaches its limit. Every step
 * reads the total bet before and after the change and picks the increase or decrease sound from
 * the difference. The constructor shows the block and subscribes six button events, and Dispose
 * stops both repeaters before removing those subscriptions.
 */
using Monosyne;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using System;
using System.Diagnostics.CodeAnalysis;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class ChangingBetPresenter : IBottomPanelButtonsPresenter
    {
        /// <summary>
        /// Interval given to the GameTimer of both repeaters, so holding either button steps at the
        /// same rate.
        /// </summary>
        private const int RepeatInterval = 100;

        private readonly IBetChangerButtonsBlock _buttonsBlock;
        private readonly BetManager _betManager;
        private readonly BottomPanelSounds _bottomPanelSounds;

        /// <summary>
        /// Started by the long click and stopped either by the long-tap-up event or by its own stop
        /// predicate.
        /// </summary>
        private readonly ActionRepeater _increaseLongClickRepeater;
        private readonly ActionRepeater _decreaseLongClickRepeater;

        public ChangingBetPresenter(BottomPanelItemFactory factory, IBetChangerButtonsBlock buttonsBlock, BetManager betManager, BottomPanelSounds bottomPanelSounds)
        {
            // Item is built from the block once and exposed to the panel through the Item
            // property.
            Item = factory.Create(buttonsBlock);
            
            _buttonsBlock = buttonsBlock;
            _betManager = betManager;
            _bottomPanelSounds = bottomPanelSounds;

            buttonsBlock.Show();

            _buttonsBlock.BetIncreaseClick += OnBetIncreaseClick;
            _buttonsBlock.BetDecreaseClick += OnBetDecreaseClick;
            _buttonsBlock.BetIncreaseLongClick += OnBetIncreaseLongClick;
            _buttonsBlock.BetDecreaseLongClick += OnBetDecreaseLongClick;
            _buttonsBlock.BetIncreaseLongTapUpEvent += OnIncreaseLongTapUpEvent;
            _buttonsBlock.BetDecreaseLongTapUpEvent += OnDecreaseLongTapUpEvent;

            // The increase repeat ends when the Touch flag is cleared, the Disabled flag is set,
            // or the total bet equals MaxTotalBet.
            _increaseLongClickRepeater = new ActionRepeater(new GameTimer(RepeatInterval), OnBetIncreaseClick, 
                () => !_buttonsBlock.IncreaseButtonState.HasFlag(WidgetState.Touch) 
                    || _buttonsBlock.IncreaseButtonState.HasFlag(WidgetState.Disabled) 
                    || CurrentTotalBetIsMax());
            // The disabled check reads the decrease button's own state; the
            // repeat also ends when the touch is released or the total bet reaches the minimum.
            _decreaseLongClickRepeater = new ActionRepeater(new GameTimer(RepeatInterval), OnBetDecreaseClick, 
                () => !_buttonsBlock.DecreaseButtonState.HasFlag(WidgetState.Touch) 
                    || _buttonsBlock.DecreaseButtonState.HasFlag(WidgetState.Disabled) 
                    || CurrentTotalBetIsMin());
        }

        private bool CurrentTotalBetIsMax()
        {
            // Uses exact double equality, so this is true only when the manager reports exactly
            // the MaxTotalBet value.
            return _betManager.TotalBet.Equals(_betManager.MaxTotalBet);
        }

        private bool CurrentTotalBetIsMin()
        {
            return _betManager.TotalBet.Equals(_betManager.MinTotalBet);
        }

        public void Dispose()
        {
            // Stopping the repeaters first keeps a held button from stepping the bet after the
            // presenter is disposed.
            _increaseLongClickRepeater.Stop();
            _decreaseLongClickRepeater.Stop();
            _buttonsBlock.BetIncreaseClick -= OnBetIncreaseClick;
            _buttonsBlock.BetDecreaseClick -= OnBetDecreaseClick;
            _buttonsBlock.BetIncreaseLongClick -= OnBetIncreaseLongClick;
            _buttonsBlock.BetDecreaseLongClick -= OnBetDecreaseLongClick;
            _buttonsBlock.BetIncreaseLongTapUpEvent -= OnIncreaseLongTapUpEvent;
            _buttonsBlock.BetDecreaseLongTapUpEvent -= OnDecreaseLongTapUpEvent;
        }

        private void OnDecreaseLongTapUpEvent()
        {
            _decreaseLongClickRepeater.Stop();
        }

        private void OnIncreaseLongTapUpEvent()
        {
            _increaseLongClickRepeater.Stop();
        }

        private void OnBetDecreaseLongClick()
        {
            _decreaseLongClickRepeater.Start();
        }

        private void OnBetIncreaseLongClick()
        {
            _increaseLongClickRepeater.Start();
        }

        private void OnBetDecreaseClick()
        {
            // The bet is read before the change so the sound can follow the direction the bet
            // actually moved.
            var oldBet = _betManager.TotalBet;
            _betManager.DecreaseTotalBet();
            PlayClickSound(oldBet, _betManager.TotalBet);
        }

        private void OnBetIncreaseClick()
        {
            var oldBet = _betManager.TotalBet;
            _betManager.IncreaseTotalBet();
            PlayClickSound(oldBet, _betManager.TotalBet);
        }

        /// <summary>
        /// With an old bet of 2.0 and a new bet of 1.0, the decrease sound plays. With no change,
        /// such as 5.0 to 5.0, the else branch plays the increase sound.
        /// </summary>
        private void PlayClickSound(double oldBet, double newBet)
        {
            if (oldBet > newBet)
            {
                _bottomPanelSounds.OnBetDecreaseClick();
            }
            else
            {
                _bottomPanelSounds.OnBetIncreaseClick();
            }
        }

        /// <summary>
        /// Assigned once in the constructor.
        /// </summary>
        public BottomPanelItem Item { get; private set; }
    }
}
