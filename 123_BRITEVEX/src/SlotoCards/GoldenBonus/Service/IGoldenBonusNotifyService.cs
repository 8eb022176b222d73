/*
 * Disposable; the event delivers single CashbackStatusItemDto items, and the getter returns that
 * same item type as an array.
 */
using System;
using BRITEVEX.Cashback.Model.Dto;

namespace BRITEVEX.SlotoCards.GoldenBonus.Service
{
    public interface IGoldenBonusNotifyService : IDisposable
    {
        event Action<CashbackStatusItemDto> MessagesReceived;
        CashbackStatusItemDto[] GetAndCleanCacheOfMessages();
    }
}
