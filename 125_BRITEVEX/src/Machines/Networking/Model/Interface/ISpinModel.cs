/*
 * Read-only view of a spin's mode state: what the previous spin was, what the next spin will be,
 * and the free-spin and gift counters. The bool properties answer single questions, while the mode
 * and transition enums describe the same state as one value.
 */
using BRITEVEX.Machines.Networking.ExtensionModels;

namespace BRITEVEX.Machines.Networking.Model.Interface
{
    public interface ISpinModel
    {
        bool IsStartGame { get; }

        bool IsFreeSpinsScatterType { get; }

        bool NextSpinWillBeFreeSpin { get; }

        bool WasFreeSpinsLastRound { get; }

        bool WasFreeSpinsFirstRound { get; }

        int FreeSpinsModeId { get; }

        int FreeSpinsMultiplier { get; }

        int TotalFreeSpins { get; }

        int FreeSpinsLeft { get; }

        int GiftFreeSpinsLeft { get; }
        
        bool NextSpinWillBeRandomFreeSpins { get; }

        bool NextSpinWillBeGift { get; }
        
        bool WasGiftSpinType { get; }

        bool NextSpinWillBeRegular { get; }

        bool IsScatter { get; }

        bool NextSpinWillBeFirstFreeSpin { get; }

        bool WereFreeSpinsAdded { get; }

        int FreeSpinsWon { get; }
        int RetriggerFreeSpinsWon { get; }

        /// <summary>
        /// ScatterType is a string; the ScatterType constants class holds upper-snake-case values
        /// to compare it with.
        /// </summary>
        string ScatterType { get; }
        bool WasFreeSpin { get; }
        bool WasRegularSpin { get; }
        /// <summary>
        /// SpinsTransition and the two mode properties use the enums from
        /// Networking.ExtensionModels, whose None values are their zero defaults.
        /// </summary>
        SpinsTransition SpinsTransition { get;}
        SpinsMode PreviousSpinMode { get; }
        SpinsMode NextSpinsMode { get; }
    }
}
