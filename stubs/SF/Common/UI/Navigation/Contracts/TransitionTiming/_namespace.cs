// Stand-in for the SF.Common.UI.Navigation.Contracts.TransitionTiming namespace, which 125/FeatureOffer's buy popup imports; no type of it is used there.
namespace SF.Common.UI.Navigation.Contracts.TransitionTiming
{
}
