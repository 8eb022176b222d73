/*
 * Stamp reward item adding show, empty, put, scale-at-position and hide calls.
 */
namespace BRITEVEX.StampCards.View.Reward
{
    public interface IStampRewardStampItemView : IStampRewardItem
    {
        void ShowStamp();

        void ShowEmptyStamp();

        void PutStamp();

        void ScaleStampAtPosition(int position);

        void HideStamp();
    }
}
