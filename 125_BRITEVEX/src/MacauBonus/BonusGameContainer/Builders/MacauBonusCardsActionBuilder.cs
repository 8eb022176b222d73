/*
 * Turns bonus card data into animation, sound, text and touch steps on an IAnimationBuilder,
 * addressing each card's scene object as "item_{Id}" and its home slot as "pin_items_{Id}". The
 * public methods cover the round's phases: showing and reshuffling the deck, revealing the pick
 * and flying it to the wheel, dimming unpicked cards, returning the pick and restoring picked card
 * faces. Most card states are the MacauBonusConstants.ModificationCardStateMap name for the card's
 * modification plus a suffix such as "_open". Deck animations are wrapped by turning touch off for
 * all 20 cards and back on afterwards.
 */
using System.Globalization;
using System.Linq;
using SF.Common.Utils;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation;
using BRITEVEX.MacauBonus.BonusGameContainer.Models;

namespace BRITEVEX.MacauBonus.BonusGameContainer.Builders
{
    public class MacauBonusCardsActionBuilder
    {
        /// <summary>
        /// Opens all cards with a stagger, holds them face up for 2000 ms, closes them in reverse
        /// order and shuffles; touch stays off for the whole sequence.
        /// </summary>
        public void ShowInitialCards(MacauBonusCard[] cards, IAnimationBuilder builder)
        {
            SetActiveCards(false, builder);
            OpenCards(cards, builder);
            builder.General.Delay(2000);
            CloseCardsWithDelay(cards, builder);
            ShuffleAnimation(builder);
            SetActiveCards(true, builder);
        }

        /// <summary>
        /// An empty array adds nothing; a non-empty one must contain a selected card, since First
        /// throws otherwise.
        /// </summary>
        public void ShowChosenCards(MacauBonusCard[] cards, IAnimationBuilder builder)
        {
            if (cards.Any())
            {
                var selectedCard = cards.First(c => c.Selected);
                builder.Group.Series(() =>
                {
                    ShowChosenCard(selectedCard, builder);
                    ShowFlyAnimation(selectedCard, builder);
                });
            }
        }

        /// <summary>
        /// Only modifications other than NoModification and Spin get the fly effect: 500 ms, a
        /// sound, then parallel waits on "card_fly_anim" in the mapped "_anim" state and
        /// "card_trail_anim" in "play". Other cards only add a 1000 ms delay.
        /// </summary>
        static void ShowFlyAnimation(MacauBonusCard card, IAnimationBuilder builder)
        {
            if (card.CardValue.Modification != MacauBonusCardModification.NoModification 
                && card.CardValue.Modification != MacauBonusCardModification.Spin)
            {
                builder.General.Delay(500).Sound.PlaySound("sounds/card_flies_to_wheel")
                    .Group.Parallel(() =>
                    {
                        builder.State
                            .WaitState("card_fly_anim", MacauBonusConstants.ModificationCardStateMap[card.CardValue.Modification] + "_anim")
                            .State
                            .WaitState("card_trail_anim", "play");
                    });
            }
            else
            {
                builder.General.Delay(1000);
            }
        }

        public void Shuffle(MacauBonusCard[] chosenCards, IAnimationBuilder builder)
        {
            SetActiveCards(false, builder);
            ReplaceChosenCards(chosenCards, builder);
            ShuffleAnimation(builder);
            SetActiveCards(true, builder);
        }

        public void ShowDimmedCards(MacauBonusCard[] dataCards, IAnimationBuilder builder)
        {
            builder.Group.Parallel(() =>
            {
                // The selected card is skipped; each other card gets its value text and then its
                // "_disable" state in series, all cards in parallel.
                var cards = dataCards.Where(c => !c.Selected);
                cards.Each(c => ShowDimmedCard(c, builder));
            });
        }

        static void ShowDimmedCard(MacauBonusCard card, IAnimationBuilder builder)
        {
            builder.Group.Series(() =>
            {
                UpdateCardValue(card, builder);
                AnimateCard(card, "disable", builder);
            });
        }

        /// <summary>
        /// Opening uses each card's own modification, while closing uses Spin copies. For example,
        /// a card mapped to state S plays "S_spin", waits 1000 ms, then plays the Spin state's
        /// "_close".
        /// </summary>
        static void ReplaceChosenCards(MacauBonusCard[] cards, IAnimationBuilder builder)
        {
            OpenCardsToSpin(cards, builder);
            builder.General.Delay(1000);
            CloseCards(cards.Select(ConvertToSpinCard).ToArray(), builder);
        }

        static MacauBonusCard ConvertToSpinCard(MacauBonusCard c)
        {
            var item = c.Clone();
            item.CardValue.Modification = MacauBonusCardModification.Spin;
            return item;
        }

        static void OpenCardsToSpin(MacauBonusCard[] cards, IAnimationBuilder builder)
        {
            builder.Sound.PlaySound("sounds/cards_flip_to_spin").Group.Parallel(() =>
            {
                cards.Each(c => AnimateCard(c, "spin", builder));
            });
        }

        /// <summary>
        /// Always covers item_0 to item_19. The shuffle object goes to "static", the cards to
        /// "disabled", then it waits for "show", then the cards go "up" and the shuffle object
        /// returns to "default".
        /// </summary>
        static void ShuffleAnimation(IAnimationBuilder builder)
        {
            var cardIds = Enumerable.Range(0, 20).ToArray();
            builder.State.ChangeState("card_shuffle_anim", "static");
            SetAllCards(cardIds, "disabled", builder);
            builder.State.WaitState("card_shuffle_anim", "show");
            SetAllCards(cardIds, "up", builder);
            builder.State.ChangeState("card_shuffle_anim", "default");
        }

        static void SetAllCards(int[] cards, string disabledState, IAnimationBuilder builder)
        {
            builder.Group.Parallel(() =>
            {
                cards.Each(id => builder.State.ChangeState($"item_{id}", disabledState));
            });
        }

        /// <summary>
        /// Puts the card above "card_pin_center", then in parallel opens it, doubles its scale and
        /// moves it onto the pin, each over 500 ms.
        /// </summary>
        static void ShowChosenCard(MacauBonusCard card, IAnimationBuilder builder)
        {
            builder.Draw.DrawAbove($"item_{card.Id}", "card_pin_center")
                .Sound.PlaySound("sounds/card_reveal")
                .Group.Parallel(() =>
                {
                    OpenCard(builder, card);
                    ScaleCard(card, 2.0f, builder);
                    MoveCardToCenter(card, builder);
                });
        }

        /// <summary>
        /// Undoes the reveal by scaling to 1.0 and moving to its slot in parallel, then drawing it
        /// under the pin again. The landing sound plays even when no card is selected.
        /// </summary>
        public void ReturnBackChosenCard(MacauBonusCard[] cards, IAnimationBuilder builder)
        {
            var selectedCard = cards.FirstOrDefault(c => c.Selected);
            if (selectedCard != null)
            {
                builder.Group.Parallel(() =>
                {
                    ScaleCard(selectedCard, 1.0f, builder);
                    MoveCardBack(selectedCard, builder);
                });
                builder.Draw.DrawUnder($"item_{selectedCard.Id}", "card_pin_center");
            }
            builder.Sound.PlaySound("sounds/card_lands_back_to_deck");
        }

        static void MoveCardToCenter(MacauBonusCard card, IAnimationBuilder builder)
        {
            builder.Move.MoveToObjectWithDuration($"item_{card.Id}", "card_pin_center",
                500);
        }

        static void MoveCardBack(MacauBonusCard card, IAnimationBuilder builder)
        {
            builder.Move.MoveToObjectWithDuration($"item_{card.Id}", $"pin_items_{card.Id}",
                500);
        }

        static void ScaleCard(MacauBonusCard card, float scale, IAnimationBuilder builder)
        {
            builder.Scale.ScaleWithDuration($"item_{card.Id}", scale, 500);
        }

        void SetActiveCards(bool active, IAnimationBuilder builder)
        {
            Enumerable.Range(0, 20).Each(id => { SetTouchableCard(active, id, builder); });
        }

        public void SetTouchableCards(MacauBonusCard[] cards, bool active, IAnimationBuilder builder)
        {
            cards.Each(card => SetTouchableCard(active, card.Id, builder));
        }

        public void SetTouchableCard(bool active, int cardId, IAnimationBuilder builder)
        {
            builder.Button.SetTouchable($"item_{cardId}", active);
        }

        /// <summary>
        /// Only selected cards are restored: each gets its value text and is switched with
        /// ChangeState, not waited on, to its mapped state.
        /// </summary>
        public void SetCards(MacauBonusCard[] cards, IAnimationBuilder builder)
        {
            builder.Group.Parallel(() =>
            {
                var chosenCards = cards.Where(c => c.Selected);
                chosenCards.Each(c => SetCard(c, builder));
            });
        }

        static void SetCard(MacauBonusCard card, IAnimationBuilder builder)
        {
            UpdateCardValue(card, builder);
            builder.State.ChangeState($"item_{card.Id}", MacauBonusConstants.ModificationCardStateMap[card.CardValue.Modification]);
        }

        /// <summary>
        /// Each open waits 50 ms per position, so with 20 cards the last one starts 950 ms after
        /// the first.
        /// </summary>
        static void OpenCards(MacauBonusCard[] cards, IAnimationBuilder builder)
        {
            builder.Sound.PlaySound("sounds/card_showing_flip")
                .Group.Parallel(() => { cards.Each((c, index) => OpenCard(builder, c, index*50)); });
        }

        static void OpenCard(IAnimationBuilder builder, MacauBonusCard c, int delay = 0)
        {
            builder.Group.Series(() =>
            {
                UpdateCardValue(c, builder);
                AnimateCardWithDelay(c, "open", delay, builder);
            });
        }

        static void UpdateCardValue(MacauBonusCard card, IAnimationBuilder builder)
        {
            // InvariantCulture keeps the number format independent of the device locale.
            builder.Text.ChangeText($"item_{card.Id}", card.CardValue.Value.ToString(CultureInfo.InvariantCulture));
        }

        static void AnimateCardWithDelay(MacauBonusCard card, string animation, int delay, IAnimationBuilder builder)
        {
            builder.Group.Series(() =>
            {
                builder.General.Delay(delay);
                AnimateCard(card, animation, builder);
            });
        }

        /// <summary>
        /// Reversing before staggering makes the last card close first: with 20 cards it gets 0 ms
        /// and card 0 gets 950 ms.
        /// </summary>
        static void CloseCardsWithDelay(MacauBonusCard[] cards, IAnimationBuilder builder)
        {
            builder.Sound.PlaySound("sounds/card_showing_flip")
                .Group.Parallel(() => { cards.Reverse().Each((c, index) => AnimateCardWithDelay(c, "close", index * 50, builder)); });
        }

        static void CloseCards(MacauBonusCard[] cards, IAnimationBuilder builder)
        {
            builder.Sound.PlaySound("sounds/cards_flip_back")
                .Group.Parallel(() => { cards.Each((c, index) => AnimateCard(c, "close", builder)); });
        }

        /// <summary>
        /// NoModification cards get no state wait, so every open, close, spin and disable step
        /// skips them.
        /// </summary>
        static void AnimateCard(MacauBonusCard card, string animation, IAnimationBuilder builder)
        {
            if (card.CardValue.Modification != MacauBonusCardModification.NoModification)
            {
                builder.State
                    .WaitState($"item_{card.Id}", MacauBonusConstants.ModificationCardStateMap[card.CardValue.Modification] + "_" + animation);
            }
        }
    }
}
