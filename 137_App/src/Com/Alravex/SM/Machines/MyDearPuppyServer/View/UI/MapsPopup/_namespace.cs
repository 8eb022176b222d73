// The Com.Alravex.SM.Machines.MyDearPuppyServer.View.UI.MapsPopup namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace Com.Alravex.SM.Machines.MyDearPuppyServer.View.UI.MapsPopup
{
}
