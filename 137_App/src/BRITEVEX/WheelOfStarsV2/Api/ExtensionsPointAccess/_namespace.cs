// The program's own namespace BRITEVEX.WheelOfStarsV2.Api.ExtensionsPointAccess, which 114's WOSBackgroundSoundNode import; none of its classes is used in the build.
namespace BRITEVEX.WheelOfStarsV2.Api.ExtensionsPointAccess
{
}
