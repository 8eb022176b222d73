// The namespace BRITEVEX.Profile.API.Events.Responses, which 123's profile opening command imports; none of its types are used.
namespace BRITEVEX.Profile.API.Events.Responses
{
}
