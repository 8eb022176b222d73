// Stand-in for the DynamicConfig.NetStandard namespace, which 132's clan wall imports; no type of it is used there.
namespace DynamicConfig.NetStandard
{
}
