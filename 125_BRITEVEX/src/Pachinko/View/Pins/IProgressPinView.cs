/*
 * Base contract that both the jackpot and the sku pin views extend. It covers markers, hit sounds
 * and effects, a float progress value, win effects, reset and close.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Pachinko.View.Pins
{
    public interface IProgressPinView : IPresenterView
    {
        IFramePulse FramePulse { get; }
        void SetMarker(AbstractNode marker);
        void ResetMarkers();
        void PlayBallHitSound();
        void BallHit();
        void SetProgressValue(float progress);
        void ShowWinningBallHit();
        void ShowRewardWin();
        void ResetPin();
        void ClosePin();
    }
}
