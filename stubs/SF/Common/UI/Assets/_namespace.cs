// Stand-in for the namespace SF.Common.UI.Assets (the framework's UI assets):
// 125's ChoosePromoFeatureStarter imports it; no type of it is used in the build.
namespace SF.Common.UI.Assets
{
}
