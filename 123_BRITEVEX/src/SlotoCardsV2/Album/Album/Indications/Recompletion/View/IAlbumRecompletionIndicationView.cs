/*
 * Recompletion indication view: a clickable node that shows the completion count as text in a
 * single or plural state. It has toggles for completion and for the recompletion button.
 */
using System;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Recompletion.View
{
	public interface IAlbumRecompletionIndicationView
	{
		event Action IndicationClicked;

        AbstractNode Node { get; }
        
        void SetCompletionActive(bool active);
        void SetCompletionCount(string countStr);
        void SetCompletionState(RecompletionCountState state);
        void SetRecompletionButtonActive(bool active);
	}

    public enum RecompletionCountState
	{
        Single,
        Plural
	}
}
