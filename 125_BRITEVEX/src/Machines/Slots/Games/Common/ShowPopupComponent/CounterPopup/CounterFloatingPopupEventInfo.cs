/*
 * Carries the two numbers CounterFloatingPopup needs: how many free spins to count and the value
 * to start from. The start value defaults to 0, so passing fsCount 8 alone counts from 1 to 8.
 */
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.CounterPopup
{
    public class CounterFloatingPopupEventInfo: IShowPopupEventInfo
    {
        public readonly int FsCount;
        public readonly int StartFsCount;

        public CounterFloatingPopupEventInfo(int fsCount, int startFsCount = 0)
        {
            FsCount = fsCount;
            StartFsCount = startFsCount;
        }
    }
}
