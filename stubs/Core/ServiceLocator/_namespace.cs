// Stand-in for the Core.ServiceLocator namespace, which 132's clan wall imports; no type of it is used there.
namespace Core.ServiceLocator
{
}
