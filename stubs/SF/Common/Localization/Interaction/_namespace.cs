// Stand-in for the namespace SF.Common.Localization.Interaction, which 041 (the mascot views) imports; no type of it is used there.
namespace SF.Common.Localization.Interaction
{
}
