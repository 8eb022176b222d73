// Stand-in for the namespace BRITEVEX.UserBonuses.API.Service.Dto, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace BRITEVEX.UserBonuses.API.Service.Dto
{
}
