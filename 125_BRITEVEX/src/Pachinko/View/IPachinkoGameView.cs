/*
 * Pachinko board view. Callers switch modes, add or remove ball nodes and play intro and win
 * effects, and hear back through five events.
 */
using Monosyne.Scene.V3;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.Pachinko.View
{
    public interface IPachinkoGameView
    {
        event Action IntroFinished;
        event Action StartSphereUpdate;
        event Action JackpotIntroFinished;
        event Action RewardPinsHidden;
        event Action<int> SocketColorChanged;

        void WinZoomIn();
        void ChangeToDeluxe();
        void ChangeToHeatDeluxe();
        void HideDeluxePreview();
        /// <summary>
        /// WinZoomOut and StartDeluxePreview return Tasks and take a CancellationToken, so callers
        /// can await or cancel them.
        /// </summary>
        Task WinZoomOut(CancellationToken token);
        Task StartDeluxePreview(CancellationToken token);
        void WinJackpot();

        void AddBall(AbstractNode ball);
        void RemoveBall(AbstractNode ball);
        void ShowPachinkoIntro();
        void FinishPachinkoIntro();
        void ShowPachinko();
    }
}
