/*
 * Asynchronous command contract for showing the multilanguage onboarding.
 */
namespace BRITEVEX.MultiLanguage.Command.Onboarding
{
    using System.Threading.Tasks;

    internal interface IShowMultilanguageOnboardingCommand
    {
        Task Execute();
    }
}
