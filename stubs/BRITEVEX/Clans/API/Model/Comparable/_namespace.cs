// Stand-in for the BRITEVEX.Clans.API.Model.Comparable namespace, which 132's clan wall imports; no type of it is used there.
namespace BRITEVEX.Clans.API.Model.Comparable
{
}
