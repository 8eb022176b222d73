// Stand-in for the maker's framework's IAppleSignInSettings (BRITEVEX.Shared.Settings): whether sign in with Apple is offered.
namespace BRITEVEX.Shared.Settings
{
    public interface IAppleSignInSettings
    {
        bool IsFeatureAvailable { get; }
    }
}
