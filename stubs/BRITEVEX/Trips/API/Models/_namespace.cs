// Stand-in for the namespace BRITEVEX.Trips.API.Models, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace BRITEVEX.Trips.API.Models
{
}
