// Stand-in for the social library namespace SocialCore.Scripts.Runtime.SM.Common.Helpers.Text.PluralResolvers, which the Inbox presenters import; no type of it is used there.
namespace SocialCore.Scripts.Runtime.SM.Common.Helpers.Text.PluralResolvers
{
}
