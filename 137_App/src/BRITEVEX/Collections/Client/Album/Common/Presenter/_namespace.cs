// The BRITEVEX.Collections.Client.Album.Common.Presenter namespace, which 125/Stories' question creator factory imports; no type of it is used there.
namespace BRITEVEX.Collections.Client.Album.Common.Presenter
{
}
