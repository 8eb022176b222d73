// The namespace BRITEVEX.ClansMascot.UserInterface.Components, which 041's mascot views import; no type of it is used there.
namespace BRITEVEX.ClansMascot.UserInterface.Components
{
}
