using SF.Common.Controllers.Infra;
using BRITEVEX.Promotions.Contracts.View;

namespace BRITEVEX.Machines.Bind
{
    /// <summary>
    /// Контролллер для управления акциями в верхней панели.
    /// </summary>
    public interface ITopPanelAllPromotionsController
    {
        /// <summary>
        /// Контроллер базы.
        /// </summary>
        ControllerBase GetControllerBase { get; }

        /// <summary>
        /// Представление акций.
        /// </summary>
        IPromotionsView PromotionsView { get; set; }

        /// <summary>
        /// Получить/установить представление XP акций.
        /// </summary>
        IXpPromotionView XpPromotionView { get; set; }

        /// <summary>
        /// Получить/установить представление SR акций.
        /// </summary>
        ISRPromotionView SRPromotionView { get; set; }

        /// <summary>
        /// Получить/установить представление акций, связанных с повышением уровня.
        /// </summary>
        ILevelPromotionView LevelPromotionView { get; set; }

        /// <summary>
        /// Получить/установить представление акций продаж.
        /// </summary>
        ISalePromotionView SalePromotionView { get; set; }

        /// <summary>
        /// Получить/установить представление акций копилки.
        /// </summary>
        IPiggyPromotionView PiggyPromotionView { get; set; }

        /// <summary>
        /// Получить/установить представление акций Level Rush Rally.
        /// </summary>
        ILevelRushPromotionView LevelRushPromotionView { get; set; }

        /// <summary>
        /// Остановить контроллер.
        /// </summary>
        void Stop();

        /// <summary>
        /// Запустить контроллер.
        /// </summary>
        void Start();
    }
}
