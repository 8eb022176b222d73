/*
 * Reuses the full component setup of the base class it derives from and only changes icon data and
 * jackpot keys. The constructor runs the base constructor first and then overwrites personal
 * jackpot keys, icon counts, special icon ids and the icon mapping.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Games.Game474;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.FakeReels;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.CommonComponents.SpinPlaceholder.OverlayComponents;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.PopupBuilders;
using BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Info;
using Monosyne;
using ReelsEngine.BaseGame.StateMachine;
using ComponentFactory = BRITEVEX.Machines.Slots.ComponentFactory;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;

namespace BRITEVEX.Machines.Games.Game511
{
    internal class SlotComponents511 : SlotComponents474
    {
        /// <summary>
        /// The slot context can be left out, and then null goes to the base constructor.
        /// </summary>
        public SlotComponents511(ComponentFactory controllerContext, Machines.Slots.Components.Infra.SlotContext slotContext = null)
            : base(controllerContext, slotContext)
        {
            // These assignments run after the base constructor has finished, so any of its code
            // that reads these members sees the values from before this point.
            PersonalJackpotKeysByMachineId = RapidElvesConstants.PersonalJackpotKeysByMachineId;
            // The three numbers are 51 as the maximum icon count, 41 as the static icon start
            // index and 50 as the no-icon id, all set without checks against each other.
            MaxIconCount = 51;
            StaticRapidFireIconStartIndex = 41;
            NoIconId = 50;
            // The mapping has one pair, from 40 to 13, and it replaces the whole mapping rather
            // than adding to one.
            IconMapping = new []
            {
                new KeyValuePair<int, int>(40, 13)
            };
        }
    }
}
