// The program's own namespace BRITEVEX.LevelMap.MapPopup.ScenesFactory, which 125's ILevelMapPopupScenesFactory imports; none of its classes is used in the build.
namespace BRITEVEX.LevelMap.MapPopup.ScenesFactory
{
}
