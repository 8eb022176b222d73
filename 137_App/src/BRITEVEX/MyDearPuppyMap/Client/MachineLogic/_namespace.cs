// The BRITEVEX.MyDearPuppyMap.Client.MachineLogic namespace, which 125/MyDearPuppyMap imports; no type of it is used in the build.
namespace BRITEVEX.MyDearPuppyMap.Client.MachineLogic
{
}
