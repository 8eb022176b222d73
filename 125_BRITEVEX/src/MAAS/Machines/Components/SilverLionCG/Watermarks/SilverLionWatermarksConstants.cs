namespace BRITEVEX.MAAS.Machines.Components.SilverLionCG.Watermarks
{
    /// <summary>
    /// Константы SilverLionCG.
    /// </summary>
    public static class SilverLionWatermarksConstants
    {
        /// <summary>
        /// Имя компонента.
        /// </summary>
        public const string SilverLionWatermarksName = "silverLion_watermarks_name";

        /// <summary>
        /// Ключ компонента.
        /// </summary>
        public const string SilverLionWatermarksKey = "silverLion_watermarks_key";

        /// <summary>
        /// Тип анимации вотермарок SilverLionCG.
        /// </summary>
        public const string SilverLionAnimatonType = "silverLion_watermarksAnimation";

        /// <summary>
        /// Тип провайдера анимационных ресурсов вотермарок SilverLionCG.
        /// </summary>
        public const string SilverLionAnimatonResourceProviderType = "silverLion_watermarksAnimationResourceProvider";

        /// <summary>
        /// Тип детектора заполнения слотмашины вотермарками SilverLionCG.
        /// </summary>
        public const string SilverLionDetectorType = "silverLion_watermarksByPositionDetector";

        /// <summary>
        /// Позиция вотермарок SilverLionCG.
        /// </summary>
        public const string SilverLionWatermarksLocation = "BottomRight";

        /// <summary>
        /// Тип провайдера внешних ресурсов с описанием иконок без стейтов для вотермарок SilverLionCG.
        /// </summary>
        public const string SilverLionWatermarkSlotStaticResourceProviderType = "SlotResourceProvider";
    }
}
