// Stand-in for the Monosyne.Ext.General namespace, which 125's LevelMapOpenMachinesPopup imports; no type of it is used there.
namespace Monosyne.Ext.General
{
}
