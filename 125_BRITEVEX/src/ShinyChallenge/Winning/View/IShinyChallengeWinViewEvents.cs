/*
 * Exposes the collect-button click as a parameterless event.
 */
using System;

namespace BRITEVEX.ShinyChallenge.Winning.View
{
    public interface IShinyChallengeWinViewEvents
    {
        event Action OnCollectButtonClick;
    }
}
