namespace BRITEVEX.MAAS.Machines.Games.Game526
{
    /// <summary>
    /// Константы для ЛС.
    /// </summary>
    public static class LucyCruiseConstants
    {
        /// <summary>
        /// Тип детектора заполнения слотмашины вотермарками LucyCruise.
        /// </summary>
        public const string WatermarksDetectorType = "LucyCruiseDetector";

        /// <summary>
        /// Тип провайдера внешних ресурсов с описанием иконок без стейтов для вотермарок.
        /// </summary>
        public const string WatermarksStaticResourceProviderType = "LucyCruiseSlotResourceProvider";

        /// <summary>
        /// Возвращает тип провайдера анимационных ресурсов вотермарок LucyCruise.
        /// </summary>
        public const string WatermarksAnimationResourceProviderType = "LucyCruiseAnimationResourceProvider";

        /// <summary>
        /// Тип анимации вотермарок.
        /// </summary>
        public const string IconWatermarksFlyAnimation = "LucyCruiseIconWatermarksFlyAnimation";

        /// <summary>
        /// Фича феверов Lucy Cruise, которая ждет завершения анимации шальных.
        /// </summary>
        public const string WaitWatermarksToEndFeature = "WaitWatermarksToEndFeature";

        /// <summary>
        /// Идентификатор фичи кастомного антиципатора Lucy Cruise.
        /// </summary>
        public const string CustomAnticipatorFeatureId = "CustomAnticipatorFeatureId";
    }
}
