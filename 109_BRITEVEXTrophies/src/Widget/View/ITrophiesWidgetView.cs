/*
 * Contract for the trophy widget view. On top of the promo, timer and machine icon roles, it adds
 * a click event, a button toggle, status and progress setters, eligibility with an optional
 * notification, a tutorial notification and purple state. The ToggleWidgetButton parameter is
 * named disabled, unlike the active or enabled style flags of the other setters.
 */
using System;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Common.View;
using BRITEVEX.Trophies.Promotions.View;
using BRITEVEX.Viper.Extensions.Timer.View;

namespace BRITEVEX.Trophies.Widget.View
{
    public interface ITrophiesWidgetView : ITrophiesPromoView, ITimerView, ITrophiesMachineIconView
    {
        event Action OnWidgetClicked;
        void ToggleWidgetButton( bool disabled );
        void SetMachineStatus(TrophiesStatus trophiesStatus);
        void UpdateMachineStatus(TrophiesStatus trophiesStatus);
        void SetMachineProgress(string machineProgress);
        void SetEligibility( bool eligible, bool withNotification );
        void SetTutorialNotification(bool hasTutorial);
        void SetPurpleState(bool active);
    }
}
