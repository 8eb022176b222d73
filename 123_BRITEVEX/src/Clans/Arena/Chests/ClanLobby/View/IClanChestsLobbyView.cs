/*
 * Lobby view for clan chests. The header and the middle area switch between locked and unlocked,
 * and the chest image and tooltip are set from streams. Progress and timer are updated as text,
 * and a maintenance mode is toggled with a flag. It raises FramePulsate with a float, plus info
 * and reward clicks, and ShowTooltip is awaitable.
 */
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Chests.ClanLobby.View
{
    public interface IClanChestsLobbyView : IPresenterView, IDisposable
    {
        event Action<float> FramePulsate;
        event Action InfoButtonClicked;
        event Action RewardClicked;

        void HeaderStateLocked();
        void HeaderStateUnLocked();

        void MiddleAreaStateLocked();
        void MiddleAreaStateUnlocked();

        void UpdateChestImage(System.IO.Stream stream);
        void UpdateProgressBar(float progress);
        void UpdateProgressText(string text);
        void UpdateTimerText(string text);

        void InitTooltip(System.IO.Stream stream);
        Task ShowTooltip();
        void HideTooltip();

        WidgetNode ToolTipContainer { get; }

        string TimerLeftText { get; }
        string ClaimTimerLeftText { get; }
        string CalculatingText { get; }

        void HideInfoButton();
        void ShowInfoButton();

        void MaintenanceMode(bool isMaintenance);
    }
}
