namespace BRITEVEX.MultiLanguage.Bootstrap
{
    using BRITEVEX.MultiLanguage.Command;
    using BRITEVEX.MultiLanguage.Presenter;
    using BRITEVEX.MultiLanguage.View;
    using BRITEVEX.Viper;
    using BRITEVEX.Viper.Extensions;

    public interface ILanguageSelectorBuilder
    {
        /// <summary>
        /// triggerSource tells which entry point opened the selector.
        /// </summary>
        PresentationRoot Build(string triggerSource);
    }
}
