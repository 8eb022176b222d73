/*
 * Answers sticky-icon questions for a spin: it checks a single icon, lists the current, previous
 * and new sticky icons, and narrows the sticky icons to game fields.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Networking.Model.Interface
{
    public interface IStickyIconsModel 
    {
        /// <summary>
        /// Three checks per icon, for new, sticky or currently sticky, each taking one
        /// ReelLinePositionIconInfo.
        /// </summary>
        bool IsNewStickyIcon(ReelLinePositionIconInfo icon);
        bool IsStickyIcon(ReelLinePositionIconInfo icon);
        bool IsCurrentStickyIcon(ReelLinePositionIconInfo icon);
        bool HasStickyIcons { get; }
        
        /// <summary>
        /// List of all sticky Icons
        /// </summary>
        IEnumerable<ReelLinePositionIconInfo> StickyIcons { get; }
        IEnumerable<ReelLinePositionIconInfo> PreviousStickyIcons { get; }
        IEnumerable<ReelLinePositionIconInfo> NewStickyIcons { get; }
        /// <summary>
        /// The per-field queries take game field indexes; the plural check takes a sequence of
        /// indexes instead of a single one.
        /// </summary>
        IEnumerable<ReelLinePositionIconInfo> GetStickyIconsByGameField(int gameFieldIndex);
        bool IsAllStickyIconsOnGameField(int gameFieldIndex);
        bool IsAllStickyIconsOnGameFields(IEnumerable<int> gameFieldIndexes);
    }
}
