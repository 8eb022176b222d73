/*
 * Presents a story cut scene as a popup. Show starts it under a cancellation token and
 * SetupNextLine is awaited to advance. Events report question preparation, clicks, and the end,
 * which carries a bool.
 */
using BRITEVEX.Stories.Views.Common;
using Monosyne.Scene.V3;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Stories.Presenters.Common
{
    public interface IStoriesCutScenePresenter : IStoriesPopup
    {
        event Action PrepareQuestion;
        event Action<bool> CutSceneEnded;
        event Action CutSceneClicked;
        void Show(CancellationToken cancellationToken);
        void PlayBgSound();
        Task SetupNextLine();
        void DisposeUnNeededCharacter();
    }
}
