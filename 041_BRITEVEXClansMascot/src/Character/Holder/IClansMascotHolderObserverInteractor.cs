/*
 * Contract for looking up a scene ContainerNode by holder id.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.ClansMascot.Character.Holder
{
	internal interface IClansMascotHolderObserverInteractor
	{
		ContainerNode FindHolder(string holderId);
	}
}
