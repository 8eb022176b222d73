// Stand-in for the BRITEVEX.EventBusExtensions.Extensions namespace, which 128's snakes feature imports; no type of it is used there.
namespace BRITEVEX.EventBusExtensions.Extensions
{
}
