/*
 * Bottom panel contract for the stamp mini-game: it raises stamp and shock wave events, offers
 * single and double stamp variants of hit, static position and shock wave animations, and exposes
 * stamp items and animation containers.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.StampCards.View.Reward.Presenter;

namespace BRITEVEX.StampCards.View.Reward.Interfaces
{
    public interface IStampMiniGameBottomPanel
    {
        event Action OnShowNewStampIt;
        event Action OnHideNewStampIt;
        event Action OnStartStampHitAnimation;
        event Action OnStampIcon;
        event Action OnShockWave;

        void ShowHitStampAnimation();
        void ShowHitDoubleStampAnimation();

        void ShowBottomPanelStaticPosition();
        void ShowBottomPanelStaticPositionDoubleStamp();
        void ShowNewStampItText();
        void HideNewStampItText();
        void ShowShockWave();
        void ShowShockWaveForDoubleStamp();

        void BottomPanelBotStaticPosition();

        /// <summary>
        /// GetStampsItems and the two Get containers below are properties despite the Get prefix.
        /// </summary>
        IStampMiniGameItem[] GetStampsItems
        {
            get;
        }

        ControlNode GetStampAnimContainer
        {
            get;
        }

        ControlNode GetDoubleStampAnimContainer
        {
            get;
        }
    }
}
