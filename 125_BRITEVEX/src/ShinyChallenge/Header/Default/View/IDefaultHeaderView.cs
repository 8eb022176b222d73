/*
 * Default header view: its scene node and setters; coins and required-card values arrive as
 * formatted strings, the wild-card amount as an int.
 */
using JetBrains.Annotations;
using Monosyne.Scene.V3;

namespace BRITEVEX.ShinyChallenge.Header.Default.View
{
    [UsedImplicitly]
    internal interface IDefaultHeaderView
    {
        AbstractNode Node { get; }

        void ShowCoinsReward(string value);
        void SetRequiredCardsAmount(string amount);
        void SetWildsAmount(int amount);
        void SetChallengeCompletedState(bool completed);
    }
}
