/*
 * Feeds the icon enumerator with fake reel strips taken from the start-game response. It switches
 * between free-spin and regular strips as the state machine enters those spins. When a spin
 * request is made, it saves the current strips, writes each reel's result symbols into them at a
 * random row and hands them to the enumerator. When the last reel stops, the saved strips are put
 * back. Strips are indexed row first, then reel.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Diagnostics;
using ReelsEngine.Engine.FakeReels;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common;
using XLog;

namespace BRITEVEX.Machines.Slots.Components
{
    public class SmartFakeReelsIconEnumeratorComponent : IconEnumeratorComponent
    {
        protected readonly Game Game;
        
        protected List<List<int>> SavedFakeReels;
        protected List<List<int>> CurrentFakeReels;
        
        protected List<List<int>> FreeSpinFakeReels;
        protected List<List<int>> RegularSpinFakeReels;
        
        protected int LastReelIndex;
        
        public SmartFakeReelsIconEnumeratorComponent(Game game)
        {
            Game = game;
        }

        protected override void OnInitialize()
        {
            LastReelIndex = GameEnvironment.ReelConfig.ReelCount - 1;
            FreeSpinFakeReels = GetFreeSpinFakeReels();
            RegularSpinFakeReels = GetRegularSpinFakeReels();

            // The enumerator is created before the first AssignFakeReels, which writes into it.
            GameEnvironment.IconEnumerator = CreateIconEnumerator();
            ChangeFakeReelsToRegular();
            GameEnvironment.IconEnumerator.SetInitialReels(GetInitialReels());
        }

        protected virtual List<List<int>> GetRegularSpinFakeReels()
        {
            return StartGameResponse.SpinedReels;
        }

        protected virtual List<List<int>> GetFreeSpinFakeReels()
        {
            return StartGameResponse.FreeSpinsReels;
        }

        protected override void OnStart()
        {
            base.OnStart();
            ActivateSubscription();
        }

        protected override void OnStop()
        {
            base.OnStop();
            DeactivateSubscription();
        }

        protected virtual void ActivateSubscription()
        {
            GameEnvironment.GameStateMachine.FreeSpin.Entered += ChangeFakeReelsToFree;
            // Gift spins use the regular strips.
            GameEnvironment.GameStateMachine.GiftSpin.Entered += ChangeFakeReelsToRegular;
            GameEnvironment.GameStateMachine.RegularSpin.Entered += ChangeFakeReelsToRegular;
            StateMachine.MakeRequest.ParamedEntered += InjectWinTapes;
            GameEnvironment.ReelEngine.ReelStoped += RestoreFakeReels;
        }

        protected virtual void DeactivateSubscription()
        {
            GameEnvironment.GameStateMachine.FreeSpin.Entered -= ChangeFakeReelsToFree;
            GameEnvironment.GameStateMachine.GiftSpin.Entered -= ChangeFakeReelsToRegular;
            GameEnvironment.GameStateMachine.RegularSpin.Entered -= ChangeFakeReelsToRegular;
            StateMachine.MakeRequest.ParamedEntered -= InjectWinTapes;
            GameEnvironment.ReelEngine.ReelStoped -= RestoreFakeReels;
        }
        
        protected void ChangeFakeReelsToFree()
        {
            AssignFakeReels(CopyReels(FreeSpinFakeReels));
        }

        protected void ChangeFakeReelsToRegular()
        {
            AssignFakeReels(CopyReels(RegularSpinFakeReels));
        }

        protected virtual void InjectWinTapes(SpinResponseEx current, SpinResponseEx previous)
        {
            // The unmodified strips are saved so RestoreFakeReels can bring them back after the
            // last reel stops.
            SavedFakeReels = CopyReels(CurrentFakeReels);

            for (int reelIndex = 0; reelIndex < current.ViewReels.Count; reelIndex++)
            {
                List<int> reel = current.ViewReels[reelIndex];
                // linesCount is the number of rows the visible symbols can start from. For a reel
                // with 30 rows and 3 visible symbols, linesCount is 27, and the symbols go to rows
                // offset through offset+2.
                int linesCount = GetLinesCount(CurrentFakeReels, reelIndex) - reel.Count;
                int linesCount2 = Game.Random.Next(0, linesCount);

                for (int linesIndex = 0; linesIndex < reel.Count; linesIndex++)
                {
                    // Only column reelIndex of each affected row changes. This edits
                    // CurrentFakeReels in place, which the spin-state handlers set to the value
                    // returned by CopyReels.
                    CurrentFakeReels[linesIndex + linesCount2][reelIndex] = reel[linesIndex];
                }
            }

            AssignFakeReels(CurrentFakeReels);
        }

        protected virtual List<List<int>> CopyReels(List<List<int>> reels)
        {
            return ReelsProbe.CopyReels(reels);
        }

        protected int GetLinesCount(List<List<int>> fakeReels, int reelIndex)
        {
            // Counts the leading rows long enough to hold the reel, stopping at the first shorter
            // row. For example, rows of lengths 5, 5 and 3 give 2 for reel 4.
            return fakeReels.TakeWhile(t => reelIndex < t.Count).Count();
        }

        protected void AssignFakeReels(List<List<int>> newFakeReels)
        {
            // Also updates CurrentFakeReels, which InjectWinTapes edits on the next request.
            GameEnvironment.IconEnumerator.SetSpinedReels(CurrentFakeReels = newFakeReels);
        }

        protected virtual void RestoreFakeReels(int reelIndex)
        {
            // Strips are restored once per spin, when the last reel (ReelCount - 1) stops.
            if (reelIndex == LastReelIndex)
            {
                AssignFakeReels(SavedFakeReels);
            }
        }
    }
}
