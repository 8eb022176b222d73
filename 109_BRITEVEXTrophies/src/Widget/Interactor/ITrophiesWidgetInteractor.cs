/*
 * Contract for the trophy widget's data. Status, bets, progress text, tutorial flag and promo flag
 * are exposed as read-only observable properties, alongside a plain icon model and an AllEarned
 * flag. It extends IDisposable, so its owner is responsible for disposing it.
 */
using System;
using SF.Common;
using BRITEVEX.Trophies.Common.Model;

namespace BRITEVEX.Trophies.Widget.Interactor
{
    public interface ITrophiesWidgetInteractor : IDisposable
    {
        IReadOnlyProperty<TrophiesStatus> MachineStatus { get; }
        
        IReadOnlyProperty<double> CurrentBet { get; }

        TrophiesMachineIconModel MachineIconModel { get; }
        
        IReadOnlyProperty<double> MinBetAmount { get; }

        IReadOnlyProperty<string> MachineProgress { get; }

        bool AllEarned { get; }
        
        IReadOnlyProperty<bool> HasTutorial { get; }
        IReadOnlyProperty<bool> HasActivePromo { get; }
    }
}
