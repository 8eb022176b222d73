using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.MacauBonus.BonusGameContainer.Models;

namespace BRITEVEX.MacauBonus.BonusGameContainer.Builders
{
    /// <summary>
    /// Обеспечивает работу с анимацией модификации слоя Macau.
    /// </summary>
    public interface IMacauSectorModificator
    {
        /// <summary>
        /// Проверяет, применим ли модификатор к сектору.
        /// </summary>
        /// <param name="sector">Конфигурация сектора.</param>
        /// <returns>Возможность выполнения анимации.</returns>
        bool IsApplicable(MacauBonusSector sector);

        /// <summary>
        /// Добавляет в анимацию шаг для вращения рулетки.
        /// </summary>
        /// <param name="sector">Конфигурация сектора.</param>
        /// <param name="builder">Построитель анимации.</param>
        void Rotation(MacauBonusSector sector, IAnimationBuilder builder);

        /// <summary>
        /// Добавляет в анимацию шаг до вращения рулетки.
        /// </summary>
        /// <param name="sector">Конфигурация сектора.</param>
        /// <param name="builder">Построитель анимации.</param>
        void BeforeRotation(MacauBonusSector sector, IAnimationBuilder builder);

        /// <summary>
        /// Добавляет в анимацию шаг после вращения рулетки.
        /// </summary>
        /// <param name="sector">Конфигурация сектора.</param>
        /// <param name="builder">Построитель анимации.</param>
        void AfterRotation(MacauBonusSector sector, IAnimationBuilder builder);
    }
}
