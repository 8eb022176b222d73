/*
 * Replaces the icons in the hidden rows above the visible area of selected reels when free spins
 * begin, are recovered or end. The choice of reels and the candidate icons are set through public
 * fields, and each replacement is picked at random from the list for that transition. OnStart
 * attaches handlers only for transitions that are enabled and have at least one candidate icon,
 * and OnStop detaches under the same conditions. Both handlers go through ReplaceTopIcons, which
 * walks the hidden rows of one reel engine and passes each cached entity to an overridable
 * replacement method.
 */
using System;
using System.Collections.Generic;
using Monosyne.Ext;
using ReelsEngine;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Components.FakeReels
{
    /// <summary>
    /// Компонент, отвечает за логику замены иконок в верхних рядах при переходе в/из ФС.
    /// </summary>
    public class FsFakeReelsIconsOverViewReelsCorrectorComponent : SlotComponentBase
    {
        #region Поля

        /// <summary>
        /// Значение ригеля, используемого по умолчанию.
        /// </summary>
        public int DefaultReelEngineIndex = 0;

        /// <summary>
        /// Коррекция иконок перед ФС
        /// </summary>
        public bool CorrectBeforeFs = true;

        /// <summary>
        /// Коррекция иконок после ФС
        /// </summary>
        public bool CorrectAfterFs = true;
                
        /// <summary>
        /// Индексы реелов подлежащих коррекции.
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<int> ReelsForCorrection = new int[0];

        /// <summary>
        /// Иконки, которые могут быть установлены перед запуском ФС (случайно выбираются из данного списка).
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<int> IconIdsForReplacementBeforeFs = new int[0];

        /// <summary>
        /// Иконки, которые могут быть установлены после запуска ФС (случайно выбираются из данного списка).
        /// </summary>
        public System.Collections.Generic.IReadOnlyList<int> IconIdsForReplacementAfterFs = new int[0];

        /// <summary>
        /// Each component creates its own unseeded Random in the constructor, so replacements
        /// differ between runs.
        /// </summary>
        protected readonly Random Rand;


        private readonly DefaultMultiEngineReelEngineComponent _reelEngineComponent;

        #endregion


        #region Construction

        public FsFakeReelsIconsOverViewReelsCorrectorComponent(DefaultMultiEngineReelEngineComponent reelEngineComponent)
        {
            _reelEngineComponent = reelEngineComponent;

            Rand = new Random();
        }

        #endregion

        #region Методы

        

        /// <summary>
        /// Подписываемся на все необходимые события.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            // Nothing is subscribed when no reels are listed, and OnStop checks the same count
            // before unsubscribing.
            if (ReelsForCorrection.Count <= 0)
            {
                return;
            }

            // The non-empty icon list is what lets ReplaceIconBeforeFs pick an index without an
            // empty-range check.
            if (CorrectBeforeFs && IconIdsForReplacementBeforeFs.Count > 0)
            {
                StateMachine.BeginFreeSpins.ParamedEntered += OnStartFreespins;
                // Recovery uses the same handler, so resumed free spins get the same top-row
                // correction as a fresh start.
                StateMachine.FreeSpinRecovery.ParamedEntered += OnStartFreespins;
            }

            if (CorrectAfterFs && IconIdsForReplacementAfterFs.Count > 0)
            {
                StateMachine.EndOfFreeSpins.ParamedEntered += OnEndFreeSpins;
            }
        }

        /// <summary>
        /// Отписываемся от всех ранее подписанных событий.
        /// </summary>
        protected override void OnStop()
        {
            // The conditions repeat those in OnStart. These fields are public and should not
            // change while the component is running, or the unsubscribes would not match the
            // subscribes.
            if (ReelsForCorrection.Count > 0)
            {
                if (CorrectBeforeFs && IconIdsForReplacementBeforeFs.Count > 0)
                {
                    StateMachine.BeginFreeSpins.ParamedEntered -= OnStartFreespins;
                    StateMachine.FreeSpinRecovery.ParamedEntered -= OnStartFreespins;
                }

                if (CorrectAfterFs && IconIdsForReplacementAfterFs.Count > 0)
                {
                    StateMachine.EndOfFreeSpins.ParamedEntered -= OnEndFreeSpins;
                }
            }

            base.OnStop();
        }

        /// <summary>
        /// Sets the entity's drawable-index component to a random candidate. Rand.Next(0, Count)
        /// returns 0 through Count - 1, so each listed icon has the same chance. Override to choose
        /// icons per reel.
        /// </summary>
        protected virtual void ReplaceIconAfterFs(int reel, Monosyne.Entities.Entity entity,
            Monosyne.Entities.Index drawableIndex)
        {
            entity.TrySetEntityIndex<int>(drawableIndex,
                IconIdsForReplacementAfterFs[Rand.Next(0, IconIdsForReplacementAfterFs.Count)]);
        }

        protected virtual void ReplaceIconBeforeFs(int reel, Monosyne.Entities.Entity entity,
            Monosyne.Entities.Index drawableIndex)
        {
            entity.TrySetEntityIndex<int>(drawableIndex,
                IconIdsForReplacementBeforeFs[Rand.Next(0, IconIdsForReplacementBeforeFs.Count)]);
        }

        private void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            ReplaceTopIcons(ReplaceType.BeforeFs);
        }

        private void OnEndFreeSpins(SpinResponseEx response, SpinResponseEx spinResponseEx)
        {
            ReplaceTopIcons(ReplaceType.AfterFs);
        }

        private void ReplaceTopIcons(ReplaceType replaceType)
        {
            var reelEngine = _reelEngineComponent.ReelEngines[DefaultReelEngineIndex];
            var drawableIndex = reelEngine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);
            // The hidden rows are the internal rows beyond the visible ones. For example, 5
            // internal lines and 3 visible lines give 2, so lines -2 and -1 are processed. A
            // result of zero or less processes nothing.
            int numOverlaysOfTop = reelEngine.InternalConfig.LineCount - reelEngine.ReelConfig.LineCount;

            foreach (int reelIndex in ReelsForCorrection)
            {
                for (int line = -numOverlaysOfTop; line < 0; line++)
                {
                    Monosyne.Entities.Entity entity;

                    // Positions that have no cached entity are skipped without any error.
                    if (!reelEngine.EntityCache.TryGetEntity(reelIndex, line, out entity))
                    {
                        continue;
                    }

                    switch (replaceType)
                    {
                        case ReplaceType.BeforeFs:
                            ReplaceIconBeforeFs(reelIndex, entity, drawableIndex);
                            break;
                        case ReplaceType.AfterFs:
                            ReplaceIconAfterFs(reelIndex, entity, drawableIndex);
                            break;
                    }
                }
            }
        }

        #endregion
    }
}
