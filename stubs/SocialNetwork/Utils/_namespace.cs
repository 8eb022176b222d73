// Stand-in for the SocialNetwork.Utils namespace that 117's OdnoklassnikiFeatures imports; no type of it is used in the build.
namespace SocialNetwork.Utils
{
}
