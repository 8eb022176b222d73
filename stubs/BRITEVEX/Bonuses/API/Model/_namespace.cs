// Stand-in for the namespace BRITEVEX.Bonuses.API.Model, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace BRITEVEX.Bonuses.API.Model
{
}
