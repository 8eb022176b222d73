// The namespace BRITEVEX.ClansMascot.Character.View.Controllers, which 041's mascot views import; no type of it is used there.
namespace BRITEVEX.ClansMascot.Character.View.Controllers
{
}
