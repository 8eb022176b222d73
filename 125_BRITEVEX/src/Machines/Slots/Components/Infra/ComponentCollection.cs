/*
 * A plain list type for holding slot components.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.Infra {

    public class ComponentCollection : List<SlotComponentBase> {
    }
}
