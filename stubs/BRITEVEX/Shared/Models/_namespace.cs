// Stand-in for the BRITEVEX.Shared.Models namespace, which 128's snakes feature imports; no type of it is used there.
namespace BRITEVEX.Shared.Models
{
}
