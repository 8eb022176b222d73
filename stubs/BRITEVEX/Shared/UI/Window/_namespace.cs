// Stand-in for the BRITEVEX.Shared.UI.Window namespace, which 132's clan wall imports; no type of it is used there.
namespace BRITEVEX.Shared.UI.Window
{
}
