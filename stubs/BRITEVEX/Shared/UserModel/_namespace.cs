// Stand-in for the BRITEVEX.Shared.UserModel namespace, which 132's clan wall imports; no type of it is used there.
namespace BRITEVEX.Shared.UserModel
{
}
