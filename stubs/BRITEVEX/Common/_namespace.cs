// Stand-in for the BRITEVEX.Common namespace, which 076 (SocialNetworkLoginController) and some stand-ins import; the
// popup answers they use are BRITEVEX.CommonViews.Popups.GenericPopupResult.
namespace BRITEVEX.Common
{
}
