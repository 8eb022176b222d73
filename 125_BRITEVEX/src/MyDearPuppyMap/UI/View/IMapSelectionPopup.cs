/*
 * Contract for the puppy map selection popup. A caller gives it a MyDearPuppyMapUIModel and an
 * IMapUIConfiguration and drives its animations through the void methods. It hears back through
 * the four events.
 */
using Monosyne.Events.Routing.Args;
using System;
using SF.Common.UI;
using Monosyne.Events.Routing;
using BRITEVEX.MyDearPuppyMap.UI.Models;
using BRITEVEX.MyDearPuppyMap.UI.Configuration;
using BRITEVEX.ProgressMap.UI;
using Monosyne.Scene.V3;

namespace BRITEVEX.MyDearPuppyMap.UI.View
{
    public interface IMapSelectionPopup
    {
        event Action<MapSelectionPopupResult> PathSelected;
        event Action MapOpened;
        event Action TaxiAnimationFinished;
        event Action AnimationOfWinLocationFinished;

        void SetModel(MyDearPuppyMapUIModel model);
        void SetViewConfiguration(IMapUIConfiguration configuration);
        /// <summary>
        /// Takes the model and returns a PopupV3&lt;bool&gt;, unlike SetModel, which returns
        /// nothing.
        /// </summary>
        PopupV3<bool> WithData(MyDearPuppyMapUIModel model);
        void PlayHideAnim();
        void MiniGameOpened();
        void PlayAnimationAfterSelectLocation();
        void PlayTaxiAnimationAfterMiniGame();
        void UpdateAfterBonus(MyDearPuppyMapUIModel model, string bonusType, bool ticketLevelHasIncreased);
    }
}
