using System.Threading.Tasks;
using Monosyne.Scene.V3;
using SF.Common.GameState;
using SF.Common.Controllers.Infra;
using SF.Common.Screen;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.Promotions.Contracts.View;

namespace BRITEVEX.Machines.Bind
{
    /// <summary>
    /// Контракт фабрики.
    /// </summary>
    public interface IFactory
    {
        /// <summary>
        /// Создает контроллер верхней панели игрового автомата.
        /// </summary>
        /// <param name="topPanelView">Верхняя панель.</param>
        /// <param name="game">Текущее состояние игры.</param>
        /// <returns>Контроллер.</returns>
        Task<IFaceliftMachinesTopPanel> InitTopPanelController(
            ContainerNode topPanelView,
            ApplicationState game);

        /// <summary>
        /// Создает контроллер для управления акциями в верхней панели слота.
        /// </summary>
        /// <param name="promotionView">View акций.</param>
        /// <param name="game">Текущее состояние игры.</param>
        /// <returns>Контроллер акций.</returns>
        Task<ITopPanelAllPromotionsController> InitTopPanelAllPromotionsController(
            IPromotionsView promotionView,
            ApplicationState game);

        /// <summary>
        /// Создает контроллер слотового прелоадера.
        /// </summary>
        /// <param name="gameId">Идентификатор игры.</param>
        /// <param name="contestId">Идентификатор КЧ.</param>
        /// <param name="resourceId">Идентификатор ресурса.</param>
        /// <returns>Контроллер прелоадера.</returns>
        ISlotPreloaderController InitSlotPreloaderController(
            int gameId,
            long contestId,
            int resourceId);
    }

    /// <summary>
    /// Контракт контроллера топ-панели.
    /// </summary>
    public interface IFaceliftMachinesTopPanel
    {
        /// <summary>
        /// Members of the top panel controller for a slot machine.
        /// </summary>
        ControllerBase GetControllerBase { get; }
        IPromotionsView PromotionView { get; }
        void SetTouchHook(TouchHook touchHook);

        /// <summary>
        /// Passes an event down to the panel; the bool result tells whether the panel handled it.
        /// </summary>
        bool DispatchDivingEvent(global::Core.Controllers.Infra.Events.IEvent e);

        IFreeSpinIndicator FreeSpinIndicator { get; }

        AbstractNode TopPanel { get; }

        /// <summary>
        /// Raised when the player presses back. Subscribers should unsubscribe before Dispose, or
        /// they may keep the panel alive.
        /// </summary>
        event System.Action BackAction;

        /// <summary>
        /// Panel actions used for cheats.
        /// </summary>
        event System.Action CheatTopPanelAction;

        event System.Action ConfigInfinityCheatTopPanelAction;

        void ShowBackButton();

        /// <summary>
        /// Dispose, Unload and Load are separate calls. After Unload, Load can bring resources
        /// back; Dispose ends the panel's use.
        /// </summary>
        void Dispose();

        void Unload();

        void Load();

        /// <summary>
        /// Switches the panel's layout for the given screen orientation.
        /// </summary>
        void SetOrientationMode(GameOrientation orientation);

        /// <summary>
        /// Returns a task for the level-up animation; await it before anything that depends on the
        /// animation having finished.
        /// </summary>
        Task ShowLevelUpAnimation();
    }
}
