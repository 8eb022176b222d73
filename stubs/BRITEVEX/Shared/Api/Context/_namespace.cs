// Stand-in for the framework's shared API contexts (namespace BRITEVEX.Shared.Api.Context): 115's context files
// import it but use nothing from it.
namespace BRITEVEX.Shared.Api.Context
{
}
