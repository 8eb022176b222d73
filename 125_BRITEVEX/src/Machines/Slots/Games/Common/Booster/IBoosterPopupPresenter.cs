/*
 * Creates a popup of a chosen disposable-owner type from a path, and shows a popup with a fade
 * that is 0.8 unless another value is given.
 */
using ContentSystem.Scenes;
using SF.Common.UI;
using System.Threading.Tasks;

namespace BRITEVEX.Machines.Slots.Games.Common.Booster
{
    public interface IBoosterPopupPresenter
    {
        Task<T> CreatePopup<T>(string path)
            where T : IDisposableOwner;
        Task ShowPopup(PopupV3<Monosyne.Unit> popup, float fade = 0.8f);
    }
}
