// Stand-in for the namespace BRITEVEX.EventBusExtensions.Parameters, which 109's shared configuration imports; no type of it is used there.
namespace BRITEVEX.EventBusExtensions.Parameters
{
}
