// Stand-in for the BRITEVEX.Shared.UserRelations namespace, which 132's clan wall imports; no type of it is used there.
namespace BRITEVEX.Shared.UserRelations
{
}
