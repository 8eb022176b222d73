/*
 * Drives the level map widget: it sets progress at once or awaits a progress bar update to a
 * target, shows the target level and a tooltip, exposes the icon node and max width, and
 * finalizes, while events report clicks, tooltip hiding and finalize completion.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.Widget
{
    public interface ILevelMapWidgetView: IPresenterView, IDisposable
    {
        event Action WidgetViewClicked;
        event Action TooltipClicked;
        event Action TooltipHidden;
        event Action FinalizeCompleted;
        
        void SetProgress(float progressPercentage);
        Task UpdateProgressBar(float targetProgressPercentage);
        void SetTargetLevel(int progressModelNextMilestoneLevel);
        Monosyne.Scene.V3.ControlNode WidgetIconNode { get; }
        int MaxWidth { get; }
        
        void ShowTooltip();
        void HideTooltip();
        void Finalize();
    }
}
