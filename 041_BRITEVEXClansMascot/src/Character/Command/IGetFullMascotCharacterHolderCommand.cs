/*
 * Contract that maps a container id string to a scene ContainerNode.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.ClansMascot.Character.Command
{
    internal interface IGetFullMascotCharacterHolderCommand
    {
        ContainerNode Execute(string containerId);
    }
}
