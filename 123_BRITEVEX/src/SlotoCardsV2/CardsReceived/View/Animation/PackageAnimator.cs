/*
 * Plays a card package reveal. Cards are shown one by one, each optionally followed by
 * inner-circle and ace effects, and each is then sent along a circular path to its fan position
 * from AnimationUtilities. ShowCardsAnimation records every CircleAnimation it starts.
 * ShowCloseAnimation later moves those same animations off screen, so it belongs after the reveal
 * on the same instance. Timings come from Parameters, with defaults when none are given. The three
 * events let a caller react when a card's appearance starts and ends, and right after it starts
 * moving.
 */
using Monosyne;
using BRITEVEX.SlotoCards.Common.Animation;
using BRITEVEX.SlotoCardsV2.Common.Animation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation
{
    public class PackageAnimator
    {
        /// <summary>
        /// The circle radius is this multiple of the passed height, and the circle's centre lies
        /// that far below the first card's position.
        /// </summary>
        const int RadiusFactor = 3;

        /// <summary>
        /// DelayAfterAppearance goes to Task.Delay and so is in milliseconds. The other delays are
        /// waited through GameTimer.Wait on the frame pulse, and Speed is handed to each
        /// CircleAnimation.
        /// </summary>
        public class Parameters
        {
            public int DelayAfterAppearance;
            public int AceTransitionDelay;
            public int AceLastTransitionDelay;
            public int FinishDelay;
            public double Speed;
            public int InnerCircleAceDelay;
            public int InnerCircleRegularDelay;

            public static Parameters Default()
            {
                return new Parameters
                {
                    DelayAfterAppearance = 0,
                    AceTransitionDelay = 50,
                    AceLastTransitionDelay = 1000,
                    FinishDelay = 400,
                    Speed = 0.02,
                    InnerCircleAceDelay = 100,
                    InnerCircleRegularDelay = 800
                };
            }
        }

        public event Action<int> OnShowAppearanceAnimation = (int c) => { };
        public event Action<int> OnShowAppearanceAnimationDone = (int c) => { };
        public event Action<int> OnBeforeFinishMovement = (int c) => { };

        private readonly IFramePulse _framePulse;
        private readonly List<CircleAnimation> _animations;
        private readonly string[] _cardSounds;

        private Parameters _parameters;
        /// <summary>
        /// This flag is never reset, so the ace button is shown at most once per instance, across
        /// all calls to ShowCardsAnimation.
        /// </summary>
        private bool _aceWasAlreadyShown;

        public PackageAnimator(IFramePulse framePulse, Parameters parameters = null)
        {
            _framePulse = framePulse;
            // A sound is picked by card index modulo six, so a seventh card reuses the first
            // sound.
            _cardSounds = new[] { "sound_one_card", "sound_two_card", "sound_three_card", "sound_four_card", "sound_five_card", "sound_six_card" };
            _animations = new List<CircleAnimation>();

            if (parameters == null)
            {
                parameters = Parameters.Default();
            }

            _parameters = parameters;
        }

        public void UpdateParameters(Parameters parameters)
        {
            _parameters = parameters;
        }

        public async Task ShowCardsAnimation(IReadOnlyList<AnimatedCard> cardAnimations,
            int height, int startPos,
                                    Action cardSlidingCallback,
                                    IPlayebleAceAnimation aceCardParticleAnimation = null,
                                    IInnerCircleIndication innerCircleIndication = null,
                                    CancellationToken token = default,
                                    bool shouldFirstCardBeAnimated = false)
        {
            // Reads the first entry, so the list must hold at least one card. The first card
            // defines the circle centre: x at its horizontal middle and y one radius below its
            // position.
            var card = cardAnimations[0];
            var radius = height * RadiusFactor;
            var xCenter = (int)card.TransformModel.Position.X + card.BoundingRect.Width / 2;
            var yCenter = (int)card.TransformModel.Position.Y + radius;

            var totalCardsQuantity = cardAnimations.Count;
            var targetPos = AnimationUtilities.GetTargetPositions(totalCardsQuantity, startPos, xCenter);

            for (var i = 0; i < totalCardsQuantity; i++)
            {
                if (cardAnimations[i].IsInnerCircle)
                {
                    innerCircleIndication?.SetInnerCircleIndicationActive(true);
                }

                cardAnimations[i].Hidden = false;
                // Without shouldFirstCardBeAnimated, the first card is only unhidden: it gets no
                // appearance animation, no sound, no appearance events and no inner-circle delay.
                if (i != 0 || (i == 0 && shouldFirstCardBeAnimated))
                {
                    OnShowAppearanceAnimation(i);
                    await cardAnimations[i].ShowAppearanceOneCard(_cardSounds[i % _cardSounds.Length]);
                    // Cancellation is checked after each awaited step. Returning early keeps the
                    // circle animations already started in _animations and leaves any inner-circle
                    // indication as it was last set.
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }

                    if (cardAnimations[i].IsInnerCircle && innerCircleIndication != null)
                    {
                        await GameTimer.Wait(_parameters.InnerCircleRegularDelay, _framePulse);
                        if (token.IsCancellationRequested)
                        {
                            return;
                        }
                    }

                    // Task.Delay with the token throws when cancelled, and the catch turns that
                    // into the same early return as the other checks.
                    try
                    {
                        await Task.Delay(_parameters.DelayAfterAppearance, token);
                    }
                    catch (OperationCanceledException)
                    {
                        return;
                    }
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }

                    OnShowAppearanceAnimationDone(i);
                }

                if (cardAnimations[i].IsInnerCircle)
                {
                    innerCircleIndication?.SetInnerCircleIndicationActive(false);
                }

                // When an ace animation object is supplied, the particle animation runs for every
                // card, aces or not. The ace button itself appears only on the first ace.
                if (aceCardParticleAnimation != null)
                {
                    if (cardAnimations[i].IsAce && !_aceWasAlreadyShown)
                    {
                        if (cardAnimations[i].IsInnerCircle && innerCircleIndication != null)
                        {
                            await GameTimer.Wait(_parameters.InnerCircleAceDelay, _framePulse);
                            if (token.IsCancellationRequested)
                            {
                                return;
                            }
                        }

                        await aceCardParticleAnimation.ShowAceButton(_parameters.AceTransitionDelay);
                        _aceWasAlreadyShown = true;
                        if (token.IsCancellationRequested)
                        {
                            return;
                        }
                    }

                    await aceCardParticleAnimation.PlayAceParticleAnimation(cardAnimations[i].CardId,
                        _parameters.AceLastTransitionDelay);
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }
                }

                var animation = new CircleAnimation(cardAnimations[i], xCenter, 0, xCenter, yCenter, radius, _parameters.Speed);
                // Targets are read from the end of the array. For example, with four cards,
                // startPos 100 and xCenter 400, the targets are 300, 500, 100, 700, so card 0 goes
                // to 700, card 1 to 100, card 2 to 500 and card 3 to 300.
                animation.MoveTo(targetPos[totalCardsQuantity - i - 1]);
                _animations.Add(animation);

                // The callback fires only when the last card has an even index, which means an odd
                // number of cards, and only after that card has been given its target.
                if ((i == totalCardsQuantity - 1) && (i % 2) == 0)
                {
                    cardSlidingCallback?.Invoke();
                }

                OnBeforeFinishMovement(i);

                // FinishDelay spaces each card's movement start from the next card's appearance.
                await GameTimer.Wait(_parameters.FinishDelay, _framePulse);

                if (token.IsCancellationRequested)
                {
                    return;
                }
            }
        }

        public async Task ShowCloseAnimation(CancellationToken token = default)
        {
            // Sorting by current x makes cards leave from leftmost to rightmost, whatever order
            // they were revealed in. The sort reorders _animations in place, and the list is not
            // cleared afterwards.
            _animations.Sort((a1, a2) => a1.GetXPos().CompareTo(a2.GetXPos()));
            var cardAnimations = _animations.ToList();

            foreach (var i in cardAnimations)
            {
                i.MoveTo(AnimationUtilities.CardOutsideScreen);
                await GameTimer.Wait(300, _framePulse);
            }

            // The token is checked only after every card has been sent off, so cancellation skips
            // just the final one-second wait.
            if (token.IsCancellationRequested)
            {
                return;
            }

            await GameTimer.Wait(1000, _framePulse);
        }
    }
}
