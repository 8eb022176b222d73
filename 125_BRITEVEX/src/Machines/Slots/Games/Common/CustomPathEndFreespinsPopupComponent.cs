/*
 * Replaces the win and lose popups shown when free spins end with popups built from configurable
 * resource paths, and falls back to the base component's popups whenever a path is null or empty.
 * The paths come either from the two setters or from a data dictionary passed to InitData.
 * InitData can also switch the win amount calculator to the default free-spin calculation. The
 * paths must be set before the base component asks for a popup, or the fallback popups are used.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using Linq.Extras;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    public class CustomPathEndFreespinsPopupComponent : SeparatedEndFreespinsPopupComponent, IFeatureCore
    {
        protected string LosePopupPath;
        protected string WinPopupPath;

        public CustomPathEndFreespinsPopupComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder)
            : base(componentHolder)
        { }

        public void SetWinPopupPath(string resourcePath)
        {
            WinPopupPath = resourcePath;
        }

        public void SetLosePopupPath(string resourcePath)
        {
            LosePopupPath = resourcePath;
        }

        protected override PartitionedEndFreespinsPopup GetWinFreeSpinsPopup()
        {
            // A non-empty path makes the UI factory create and initialize the popup from that
            // resource, bypassing the base choice entirely.
            if (!WinPopupPath.IsNullOrEmpty())
            {
                return MachinesUIFactory.CreateAndInitialize<PartitionedEndFreespinsPopup>(WinPopupPath);
            }
            return base.GetWinFreeSpinsPopup();
        }

        protected override PartitionedEndFreespinsPopup GetLoseFreeSpinsPopup()
        {
            if (!LosePopupPath.IsNullOrEmpty())
            {
                return MachinesUIFactory.CreateAndInitialize<PartitionedEndFreespinsPopup>(LosePopupPath);
            }
            return base.GetLoseFreeSpinsPopup();
        }

        public void InitData(Dictionary<string, object> data)
        {
            // All three keys must be present, or the indexer throws KeyNotFoundException. A null
            // path value casts cleanly and leads to the base popup later.
            SetWinPopupPath((string)data["SetWinPopupPath"]);
            SetLosePopupPath((string)data["SetLosePopupPath"]);

            // A false value leaves the inherited calculator unchanged. A null value would fail the
            // unboxing cast.
            if ((bool)data["WinAmountCalculator"])
            {
                WinAmountCalculator = FreeSpinWinAmountCalculator.CalculateDefault;
            }
        }
    }
}
