// Stand-in for the framework's generated asset names of the hunt (namespace SF.XHunt.Resources.GameAssets): 125/XHunt's
// triggers view and presenter import it and use no type of it.
namespace SF.XHunt.Resources.GameAssets
{
}
