// The BRITEVEX.DoorsGame.API.Settings namespace, which 125/DoorsGame's popups controller imports; no type of it is used.
namespace BRITEVEX.DoorsGame.API.Settings
{
}
