/*
 * Button text states for the mini-game; most calls are named as a transition from one state to
 * another, while the Static ones show a single state.
 */
namespace BRITEVEX.StampCards.View.Reward.Interfaces
{
    public interface IStampMiniGameButtonTexts
    {
        void ShowFromHalfToLastButton();
        void ShowFromFillToHalfButton();
        void ShowPlayMiniGameButton();
        void ShowPressToPlayRestoringButton();
        void ShowFromFillToKeepStampingButton();
        void ShowFillToPlayStaticButton();
        void ShowLastStampStaticButton();
        void ShowFromLastToKeepStampingButton();

        void ShowHalfStaticButton();
        void ShowFromHalfToKeepStampingButton();
        void ShowFromFillToLastStampButton();
        void ShowFromHalfToFillStampButton();
    }
}
