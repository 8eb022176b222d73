/*
 * Album ace challenge indication: a clickable node that can be switched active or inactive.
 */
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.View
{
	public interface IAlbumAceChallengeIndicationView
	{
        event Action IndicationClicked;

        AbstractNode Node { get; }
        void SetActive(bool active);
    }
}
