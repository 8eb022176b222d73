// Stand-in for the SF.Common.Navigation.ViewStack namespace, which 125's LevelMapNewFeatureController imports; no type of it is used there.
namespace SF.Common.Navigation.ViewStack
{
}
