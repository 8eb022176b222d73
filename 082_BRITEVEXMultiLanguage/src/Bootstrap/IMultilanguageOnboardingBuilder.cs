/*
 * Builds the presentation root for the multilanguage onboarding flow; the implementation registers
 * its popup presenter and view in its own configuration.
 */
namespace BRITEVEX.MultiLanguage.Bootstrap
{
    using BRITEVEX.MultiLanguage.Command;
    using BRITEVEX.MultiLanguage.Presenter;
    using BRITEVEX.MultiLanguage.Presenter.Onboarding;
    using BRITEVEX.MultiLanguage.View;
    using BRITEVEX.MultiLanguage.View.Onboarding;
    using BRITEVEX.Viper;
    using BRITEVEX.Viper.Extensions;

    internal interface IMultilanguageOnboardingBuilder
    {
        PresentationRoot Build();
    }
}
