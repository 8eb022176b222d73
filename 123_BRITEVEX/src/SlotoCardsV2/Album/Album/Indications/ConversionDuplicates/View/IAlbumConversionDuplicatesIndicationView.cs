/*
 * A clickable conversion-duplicates indication node whose conversion button can be toggled active.
 */
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.View
{
	public interface IAlbumConversionDuplicatesIndicationView
	{
		event Action IndicationClicked;

        AbstractNode Node { get; }

        void SetConversionButtonActive(bool active);
	}
}
