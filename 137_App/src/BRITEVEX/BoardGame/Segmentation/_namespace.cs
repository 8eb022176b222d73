// The BRITEVEX.BoardGame.Segmentation namespace, which 128's snakes feature imports; no type of it is used there.
namespace BRITEVEX.BoardGame.Segmentation
{
}
