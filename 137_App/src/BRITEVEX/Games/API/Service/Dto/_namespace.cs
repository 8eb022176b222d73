// The namespace BRITEVEX.Games.API.Service.Dto, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace BRITEVEX.Games.API.Service.Dto
{
}
