/*
 * Exposes the popup's avatar view alongside frame update registration.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapPopupAvatarView : IPresenterView, ILevelMapPopupFrameUpdate
    {
        ILevelMapAvatarView AvatarView { get; }
    }
}
