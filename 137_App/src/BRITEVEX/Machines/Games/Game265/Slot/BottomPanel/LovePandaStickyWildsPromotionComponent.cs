// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game265.Slot.BottomPanel.LovePandaStickyWildsPromotionComponent is used here but not held by this program.
// Machine 265 puts it in the sticky wilds promotion's place, so it is of that kind (internal as its base is).
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Logging;
using Monosyne.Ext;
using ReelsEngine;
using SF.Common.Logging;
using SF.Meta;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Infra.Base;
using BRITEVEX.Machines.Slots.Components.Infra.Random;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.StickyIcons;
using BRITEVEX.Machines.UI;
using BRITEVEX.ReelsEngine;

using BRITEVEX.Machines.Slots.Components.Promotions;
namespace BRITEVEX.Machines.Games.Game265.Slot.BottomPanel
{
    internal partial class LovePandaStickyWildsPromotionComponent : global::BRITEVEX.Machines.Slots.Components.Promotions.StickyWilds.StickyWildsPromotionComponent
    {
        public LovePandaStickyWildsPromotionComponent(PromotionsRepositoryComponent repositoryComponent)
            : base(repositoryComponent) { }
    }
}
