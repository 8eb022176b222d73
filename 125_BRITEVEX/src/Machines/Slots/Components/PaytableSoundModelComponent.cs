/*
 * Adds the first sound player found under the paytable_close sound node as a child of
 * GameEnvironment.TickableObject, and does nothing when that node is absent.
 */
using System.Linq;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components
{
    public class PaytableSoundModelComponent : SlotComponentBase
    {
        protected override void OnInitialize()
        {
            var paytableCloseNode = GameEnvironment.Sounds.BfSearch("paytable_close");
            if (paytableCloseNode == null)
                return;
            var paytableClosePlayerNode =
                paytableCloseNode.FindByType<SoundPlayerNode>().FirstOrDefault();

            GameEnvironment.TickableObject.AddChild(paytableClosePlayerNode);
        }
    }
}
