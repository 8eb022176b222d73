// Stand-in for the namespace BRITEVEX.Tournaments.API.Model.Data, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace BRITEVEX.Tournaments.API.Model.Data
{
}
