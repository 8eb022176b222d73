/*
 * Computes horizontal target positions for a fan of cards around a centre x. Cards are spaced by
 * the distance from startPos to the centre divided over half of the remaining cards, capped at
 * CardMaxDistance. Entries alternate left and right, moving outward.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.View.Animation
{
    public class AnimationUtilities
    {
        public const int CardMaxDistance = 400;
        /// <summary>
        /// PackageAnimator.ShowCloseAnimation uses this x target to move cards off screen.
        /// </summary>
        public const int CardOutsideScreen = -500;

        public static int[] GetTargetPositions(int totalCardsQuantity, int startPos, int xCenter)
        {
            var targetPos = new int[totalCardsQuantity];

            var xLeftPosScreen = startPos;
            // For 4 cards, startPos 100 and xCenter 400, the step is min(300 / 1.5, 400) = 200,
            // which gives 300, 500, 100, 700 (half a step either side of the centre). For 3 cards
            // the step is min(300 / 1, 400) = 300, which gives 400, 100, 700 (first card on the
            // centre).
            var stepCards = (int)Math.Min((xCenter - xLeftPosScreen) / ((totalCardsQuantity - 1) / 2.0), CardMaxDistance);

            if (totalCardsQuantity % 2 == 0)
            {
                for (var i = 0; i < totalCardsQuantity; ++i)
                {
                    if (i % 2 == 0)
                    {
                        targetPos[i] = (xCenter - (i / 2 + 1) * stepCards) + stepCards / 2;
                    }
                    else
                    {
                        targetPos[i] = (xCenter + (i / 2 + 1) * stepCards) - stepCards / 2;
                    }
                }
            }
            else
            {
                targetPos[0] = xCenter;
                for (var i = 0; i < totalCardsQuantity - 1; ++i)
                {
                    if (i % 2 != 0)
                    {
                        targetPos[i + 1] = xCenter + (i / 2 + 1) * stepCards;
                    }
                    else
                    {
                        targetPos[i + 1] = xCenter - (i / 2 + 1) * stepCards;
                    }
                }
            }

            return targetPos;
        }
    }
}
