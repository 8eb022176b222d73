/*
 * View contract for a video feed item: it raises play, pause, mute and unmute clicks, hosts or
 * removes a video node, and shows mute and playing state.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.NewsFeed.Presenter.Contract.Item
{
	public interface INewsFeedVideoContentView : INewsFeedItemPresenterView
	{
		event Action PlayClicked;
		event Action PauseClicked;
		event Action MuteClicked;
		event Action UnMuteClicked;
		
		void AddVideo(AbstractNode videoNode);
		void RemoveVideo();
		Rectangle VideoContainerBounds { get; }

		void SetMutedSoundIcon(bool muted);
		void SetVideoPlaying(bool playing);
	}
}
