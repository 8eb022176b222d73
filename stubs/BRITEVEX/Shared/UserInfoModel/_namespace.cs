// Stand-in for the BRITEVEX.Shared.UserInfoModel namespace, which 132's clan wall imports; no type of it is used there.
namespace BRITEVEX.Shared.UserInfoModel
{
}
