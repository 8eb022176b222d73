/*
 * Disposable read access to mascot data for a clan: the info model, the item models, and header
 * texts for each scroll header state.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.ClansMascot.Character.ItemList.Model;
using BRITEVEX.ClansMascot.Common.Model;

namespace BRITEVEX.ClansMascot.Common.Interactor
{
    public interface IMascotInfoInteractor : IDisposable
    {
        /// <summary>
        /// Raised with a string argument when the underlying model updates.
        /// </summary>
        event Action<string> ModelUpdated;
        ClansMascotInfoModel GetMascotInfo(string clanId);
        ClansMascotItemsModel[] GetMascotItemsModel(string clanId);
        Dictionary<ClansMascotItemScrollHeaderState, ClansMascotItemListHeaderTexts> GetHeaderText();
    }
}
