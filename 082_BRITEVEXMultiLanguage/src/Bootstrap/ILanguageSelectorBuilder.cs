/*
 * Declares how a language selector presentation is built from a trigger source.
 */
using BRITEVEX.Viper;

namespace BRITEVEX.MultiLanguage.Bootstrap
{
    public interface ILanguageSelectorBuilder
    {
        PresentationRoot Build(string triggerSource);
    }
}
