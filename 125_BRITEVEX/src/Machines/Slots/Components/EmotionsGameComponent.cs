/*
 * Plays a randomly chosen emotion sound when a spin's win reaches a multiple of the total bet.
 * OnLoad registers the emotions scene under Path, and OnInitialize fetches that scene and collects
 * one sound player per child of its root. OnStart then attaches the root to the ticking tree and
 * listens to the reel Stop state. Each stop passes the win to Play, which tracks a single
 * CurrentEmotion and, when the flag is set, stops it again once its sound finishes.
 */
using System.Linq;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Components
{
    public class EmotionsGameComponent : SlotComponentBase
    {
        public bool IsSubscribeOnSoundFinished;

        protected readonly Game Game;

        protected AbstractNode EmotionsResource;
        protected ContainerNode EmotionsRoot;
        protected SoundPlayerNode[] Emotions;

        /// <summary>
        /// Factor for the win threshold: with a total bet of 10 the threshold is 40, so a win of 40
        /// plays a sound and 39.99 does not.
        /// </summary>
        protected int Multiplier = 4;

        protected SoundPlayerNode CurrentEmotion;
        private readonly BetManager _betManager;

        public EmotionsGameComponent(Game game, BetManager betManager)
        {
            Game = game;
            _betManager = betManager;
            IsSubscribeOnSoundFinished = true;
        }

        protected virtual string Path => "slot/emotions.object";

        protected override void OnLoad()
        {
            Resources.Build(Path, () => SceneFactory.CreateAndInitializeExt(Path));
        }

        protected override void OnInitialize()
        {
            InitEmotionsRoot(null);
            GameEnvironment.RootScene.AddChild(EmotionsRoot);
        }

        protected void InitEmotionsRoot(string emotionRootName)
        {
            EmotionsResource = Resources.Get(Path);
            // A null or empty name uses the loaded resource itself as the root, which must then be
            // a ContainerNode for the cast to succeed.
            EmotionsRoot = string.IsNullOrEmpty(emotionRootName)
                ? (ContainerNode) EmotionsResource
                : EmotionsResource.FindById<ContainerNode>(emotionRootName);

            // Each child contributes the first sound player found under it; null children and
            // children without one are dropped, so Emotions can be shorter than Children.
            Emotions = EmotionsRoot.Children.Select(child => child?.FindByType<SoundPlayerNode>()
                .FirstOrDefault()).Where(child => child != null).ToArray();
        }

        protected override void OnStart()
        {
            GameEnvironment.TickableObject.AddChild(EmotionsRoot);
            StateMachine.Stop.ParamedEntered += OnReelStop;
        }

        protected override void OnStop()
        {
            GameEnvironment.TickableObject.RemoveChild(EmotionsRoot);
            StateMachine.Stop.ParamedEntered -= OnReelStop;
        }

        protected virtual void OnReelStop(SpinResponseEx current, SpinResponseEx previous)
        {
            Play(current.WinAmount);
        }

        protected void Play(double winAmount)
        {
            if (!ShouldPlaySound(winAmount))
                return;

            // Detach from the previous sound so its finish cannot act on the newly chosen one.
            if (CurrentEmotion != null)
                CurrentEmotion.Player.PlayingFinished -= PlayerOnPlayingFinished;

            CurrentEmotion = Emotions[Game.Random.Next(Emotions.Length)];

            // With the flag off, nothing stops the emotion after its sound ends.
            if (IsSubscribeOnSoundFinished)
                CurrentEmotion.Player.PlayingFinished += PlayerOnPlayingFinished;
            
            CurrentEmotion.Play();
        }

        protected virtual bool ShouldPlaySound(double winAmount)
        {
            return winAmount >= _betManager.TotalBet * Multiplier;
        }

        protected override void OnDispose()
        {
            // Detaches the shared scene resource from whatever parent holds it before the base
            // disposal runs.
            EmotionsResource.Parent?.RemoveChild(EmotionsResource, ComponentRemoveMode.ReferenceOnly);
            
            base.OnDispose();
        }

        private void PlayerOnPlayingFinished()
        {
            // Unsubscribing first leaves no handler attached after a play, and the next Play
            // attaches a fresh one only if the flag is set.
            CurrentEmotion.Player.PlayingFinished -= PlayerOnPlayingFinished;
            CurrentEmotion.Stop();
        }
    }
}
