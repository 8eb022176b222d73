// The program's own contract for the popup side that LevelMapPopupEvteriaCityPresenter moves the city along the road with.
using Monosyne;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapSlotoCityPresenterView : IPresenterView, ILevelMapPopupFrameUpdate
    {
        Vector2D SlotoCityPosition { set; }
        float SlotoCityAngle { set; }
        bool SlotoCityVisible { set; }
    }
}
