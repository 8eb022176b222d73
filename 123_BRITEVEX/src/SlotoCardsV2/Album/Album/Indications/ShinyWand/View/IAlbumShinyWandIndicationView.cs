/*
 * Shiny wand indication view built on the timer view: a clickable node with count text, dimming
 * and an active flag. Its tooltip can be shown, hidden and checked for being hidden.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.View
{
	internal interface IAlbumShinyWandIndicationView: ITimerView
	{
		event Action IndicationClicked;

		AbstractNode Node { get; }

        void SetActive(bool active);
        void SetCountText(string count);
        void SetDim(bool active);
        void ShowTooltip();
        void HideTooltip();
        bool IsTooltipHidden();
	}
}
