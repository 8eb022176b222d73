/*
 * Forwards the holder id to the lookup command and returns its ContainerNode, which can be null.
 */
using Monosyne.Scene.V3;
using BRITEVEX.ClansMascot.Character.Command;

namespace BRITEVEX.ClansMascot.Character.Holder
{
    internal class ClansMascotHolderObserverInteractor : IClansMascotHolderObserverInteractor
    {
        private readonly IGetFullMascotCharacterHolderCommand _getMascotHolderCommand;

        public ClansMascotHolderObserverInteractor(IGetFullMascotCharacterHolderCommand getMascotHolderCommand)
        {
            _getMascotHolderCommand = getMascotHolderCommand;
        }

        public ContainerNode FindHolder(string holderId)
        {
            return _getMascotHolderCommand.Execute(holderId);
        }
    }
}
