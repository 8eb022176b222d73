/*
 * Events for a changed cashback status item and a newly created bonus.
 */
using System;
using BRITEVEX.Cashback.API.Model;

namespace BRITEVEX.Cashback.Service
{
    public interface ICashbackStatusService
    {
        event Action<CashbackStatusItemModel> StatusChanged;
        event Action CashbackBonusCreated;
    }
}
