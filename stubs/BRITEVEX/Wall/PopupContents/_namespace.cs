// Stand-in for the BRITEVEX.Wall.PopupContents namespace, which 132's clan wall imports; no type of it is used there.
namespace BRITEVEX.Wall.PopupContents
{
}
