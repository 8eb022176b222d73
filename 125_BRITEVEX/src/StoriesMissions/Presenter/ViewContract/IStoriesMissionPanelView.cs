/*
 * Mission panel view. It sets the watermark, background and chapter index, and shows the panel
 * with or without a flames update. Hiding is awaited under a token, and it plays a collection
 * animation.
 */
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;
using System.Threading;

namespace BRITEVEX.StoriesMissions.Presenter.ViewContract
{
    public interface IStoriesMissionPanelView : IPresenterView
    {
        void SetWatermarkIcon(AbstractNode watermarkIcon);
        void ShowPanel();
        void ShowPanelWithFlamesUpdate(int flames);
        Task HidePanel(CancellationToken token);
        void ShowCollectionAnimation();
        void SetFlamesAmount(int flames, bool isWithUpdate);
        void SetPanelBackground(AbstractNode backgroundNode);
        void SetChapterIndex(int index);
    }
}
