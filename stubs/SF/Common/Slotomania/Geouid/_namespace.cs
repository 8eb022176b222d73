// Stand-in for the namespace SF.Common.Slotomania.Geouid: 125/WhammyMinigame's item view factory imports it and uses nothing of it; declared so that the using line compiles.
namespace SF.Common.Slotomania.Geouid
{
}
