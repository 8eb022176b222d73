// The profile's namespace BRITEVEX.Profile.Common.View.ColorButtonVariants, which its avatar views import; no type of it is used there.
namespace BRITEVEX.Profile.Common.View.ColorButtonVariants
{
}
