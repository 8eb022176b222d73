// Stand-in for the framework's namespace BRITEVEX.Misc.Api.CommonTypes (SM.Misc.Api.CommonTypes in 125/XHunt's arena
// milestones presenter, which imports it and uses no type of it).
namespace BRITEVEX.Misc.Api.CommonTypes
{
}
