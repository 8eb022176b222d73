/*
 * Sets a reward view's state, its coin and gem amount texts, and a timer from seconds.
 */
namespace BRITEVEX.LevelMap.SurpriseGift.Contract
{
    public interface ILevelMapRewardCustomizable
    {
        void SetState(string stateId);
        void SetCoinsAmount(string txt);
        void SetGemsAmount(string txt);
        void SetTimerText(long seconds);
    }
}
