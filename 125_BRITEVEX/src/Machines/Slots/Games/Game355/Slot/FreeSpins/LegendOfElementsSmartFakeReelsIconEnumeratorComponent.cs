/*
 * Keeps the fake reels shown during free spins in line with two icon indexes chosen by the bonus
 * game. If BonusGameEndedEvent carries a last bonus response, its first two icons are stored and
 * applied once BonusToBeginFreeSpin finishes. Without that response, the component stores (-1, -1)
 * and sets a rebuild flag. While the flag is set, each SlotsStoped call inspects the first icon of
 * every free-spin view reel until both icons are found, then applies them and clears the flag.
 * Applying the icons rewrites every cell of FreeSpinFakeReels in place.
 */
using System;
using Core.Controllers.Infra.Events;
using Monosyne;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Game355.Slot.RegularSpins;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.FreeSpins
{
    public class LegendOfElementsSmartFakeReelsIconEnumeratorComponent : SmartFakeReelsIconEnumeratorComponent
    {
        /// <summary>
        /// The icon pair to write into the fake reels. (-1, -1) means it is not known yet, and it
        /// is null until the first BonusGameEndedEvent.
        /// </summary>
        private Tuple<int, int> _iconIndexes;
        /// <summary>
        /// Set when the bonus ended without a response, so the icons must be read from the stopped
        /// free-spin reels instead.
        /// </summary>
        private bool _isRebildFakeIconByFreeSpin;

        public LegendOfElementsSmartFakeReelsIconEnumeratorComponent(Game game) : base(game)
        {
        }

        protected override void ActivateSubscription()
        {
            base.ActivateSubscription();
            GameEnvironment.GameStateMachine.BonusToBeginFreeSpin.Finished += OnChangeCorrectIconByReels;
            GameEnvironment.ReelEngine.SlotsStoped += OnSlotStoped;
        }

        protected override void DeactivateSubscription()
        {
            // Unsubscribes in the reverse order of ActivateSubscription.
            GameEnvironment.ReelEngine.SlotsStoped -= OnSlotStoped;
            GameEnvironment.GameStateMachine.BonusToBeginFreeSpin.Finished -= OnChangeCorrectIconByReels;
            base.DeactivateSubscription();
        }

        private void OnSlotStoped()
        {
            if (!_isRebildFakeIconByFreeSpin)
            {
                return;
            }
            var god1 = -1;
            var god2 = -1;
            var viewReels = GameEnvironment.GameStateMachine.FreeSpin.CurrentResponse.ViewReels;

            for (var i = 0; i < viewReels.Count; i++)
            {
                // Values 3 to 5 count as the second icon and any other value as the first, and the
                // last matching reel wins. Example: first icons [7, 4, 8] give god1 = 8 and god2 =
                // 4.
                var item = viewReels[i][0];
                if (3 <= item && item <= 5)
                {
                    god2 = item;
                }
                else
                {
                    god1 = item;
                }
            }

            // If every reel shows only one kind, for example [4, 5], the flag stays set and the
            // next stop tries again.
            if (god1 != -1 && god2 != -1)
            {
                _isRebildFakeIconByFreeSpin = false;
                _iconIndexes = new Tuple<int, int>(god1, god2);
                OnChangeCorrectIconByReels();
            }
        }

        private void OnChangeCorrectIconByReels()
        {
            // _iconIndexes must already be assigned here; it is null if BonusToBeginFreeSpin
            // finishes before any BonusGameEndedEvent.
            var god1 = _iconIndexes.Item1;
            var god2 = _iconIndexes.Item2;
            // Returns early while the icons are unknown, leaving the fake reels untouched.
            if (god1 == -1 || god2 == -1)
            {
                return;
            }

            for (int i = 0; i < FreeSpinFakeReels.Count; i++)
            {
                for (int j = 0; j < FreeSpinFakeReels[i].Count; j++)
                {
                    int current = FreeSpinFakeReels[i][j];
                    // Cells holding 6 to 8 become god1 and every other cell becomes god2, so only
                    // these two values remain. Example: with (7, 4), a reel [6, 3, 9] becomes [7,
                    // 4, 4].
                    if (6 <= current && current <= 8)
                    {
                        FreeSpinFakeReels[i][j] = god1;
                    }
                    else
                    {
                        FreeSpinFakeReels[i][j] = god2;
                    }
                }
            }
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is BRITEVEX.Machines.Controllers.Events.BonusGameEndedEvent bonusGameEndedEvent)
            {
                if (bonusGameEndedEvent.LastBonusResponse != null)
                {
                    // The raw icons are cast to int and stored, without the MapIconPaytableToPopup
                    // mapping the end-bonus handler applies.
                    _iconIndexes = new Tuple<int, int>((int)bonusGameEndedEvent.LastBonusResponse.icons[0], (int)bonusGameEndedEvent.LastBonusResponse.icons[1]);
                }
                else
                {
                    // This flag is cleared in OnSlotStoped once both icons have been found on the
                    // reels.
                    _isRebildFakeIconByFreeSpin = true;
                    _iconIndexes = new Tuple<int, int>(-1, -1);
                    Monosyne.Dev.Log.Debug("END BONUS GAME. PLAY MULTISESSION! GAME OVER on other device");
                }
            }
            return base.HandleEvent(e);
        }
        

        protected override IIconEnumerator CreateIconEnumerator()
        {
            // Fake free-spin reels use the same enumerator as regular spins, sized by the slot's
            // columns and rows.
            return new LegendOfElementsIconEnumerator(Params.SlotColumns, Params.SlotRows);
        }
    }
}
