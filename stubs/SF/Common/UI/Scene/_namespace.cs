// Stand-in for the SF.Common.UI.Scene namespace, which 125's LevelMapOpenMachinesPopup imports; no type of it is used there.
namespace SF.Common.UI.Scene
{
}
