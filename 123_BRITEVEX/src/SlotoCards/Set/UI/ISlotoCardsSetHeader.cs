/*
 * Disposable set header with the same chainable WithPlaceHolder shape as the album header, updated
 * from a SetModel.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCards.API.Model;

namespace BRITEVEX.SlotoCards.Set.UI
{
    public interface ISlotoCardsSetHeader : IDisposable
    {
        void SetActive(bool active);
        void UpdateData(SetModel setModel);
        ISlotoCardsSetHeader WithPlaceHolder(ContainerNode holder);
    }
}
