// Stand-in for the Monosyne.Providers namespace, which 132's clan wall imports; no type of it is used there.
namespace Monosyne.Providers
{
}
