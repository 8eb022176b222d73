/*
 * Plays the bottom panel's click sounds by name, finding each player node in a sounds scene on
 * first use and caching it. A found node is either a sound player itself or a node whose first
 * child is one, and the player is then attached to the tickable object. Lookups that fail are
 * cached as null, so the scene is searched once per name. Every click handler is virtual, most
 * fall back from a specific sound name to a generic one, and long clicks reuse the short-click
 * sound.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using System;
    using System.Collections.Generic;

    using Monosyne.Scene.V3;

    using BRITEVEX.Machines.UI;

    public class BottomPanelSounds : IDisposable
    {
        private readonly AbstractNode _soundsScene;

        private readonly TickableObject _tickableObject;

        /// <summary>
        /// Maps each requested name to its player, or to null when none was found; a null entry
        /// still counts as a hit in TryGetValue, so failed lookups are not repeated.
        /// </summary>
        private readonly Dictionary<string, SoundPlayerNode> _cache = new Dictionary<string, SoundPlayerNode>();

        public BottomPanelSounds(AbstractNode soundsScene, TickableObject tickableObject)
        {
            this._soundsScene = soundsScene;
            this._tickableObject = tickableObject;
        }

        protected SoundPlayerNode GetSoundByName(string name)
        {
            SoundPlayerNode soundPlayer;
            if (this._cache.TryGetValue(name, out soundPlayer))
            {
                return soundPlayer;
            }

            // The scene is searched only on a cache miss.
            var node = this._soundsScene.BfSearch(name);
            if (node is SoundPlayerNode)
            {
                soundPlayer = (SoundPlayerNode)node;
            }
            else if (node == null || node.Children.Count == 0)
            {
                this._cache.Add(name, null);
                return null;
            }
            else
            {
                // Only the first child is checked; a sound player in a later child is not found,
                // and the name is cached as null.
                soundPlayer = node.Children[0] as SoundPlayerNode;
                if (soundPlayer == null)
                {
                    this._cache.Add(name, null);
                    return null;
                }
            }

            // Only players found in the scene are attached, once per name, because later calls
            // return from the cache.
            this._tickableObject.AddChild(soundPlayer);
            this._cache.Add(name, soundPlayer);
            return soundPlayer;
        }

        protected void Play(string name)
        {
            var sound = this.GetSoundByName(name);
            if (sound != null)
            {
                sound.Stop();
                sound.Play();
            }
        }

        protected void PlaySpecific(string name, string defaultName)
        {
            // The default name is looked up only when the specific one yields null; e.g. if
            // "increase_bet" is missing, "increase" is tried, and both names end up in the cache.
            var sound = this.GetSoundByName(name) ?? this.GetSoundByName(defaultName);
            if (sound != null)
            {
                sound.Stop();
                sound.Play();
            }
        }

        public virtual void Dispose()
        {
            // Once the cache is cleared, a later Play searches the scene again and attaches the
            // player anew.
            foreach (var soundPlayerNode in this._cache.Values)
            {
                this._tickableObject.RemoveChild(soundPlayerNode);
            }

            this._cache.Clear();
        }

        public virtual void OnBetIncreaseClick()
        {
            this.PlaySpecific("increase_bet", "increase");
        }

        public virtual void OnBetIncreaseLongClick()
        {
            this.OnBetIncreaseClick();
        }

        public virtual void OnBetDecreaseClick()
        {
            this.PlaySpecific("decrease_bet", "decrease");
        }

        public virtual void OnBetDecreaseLongClick()
        {
            this.OnBetDecreaseClick();
        }

        public virtual void OnLineIncreaseClick()
        {
            this.PlaySpecific("increase_lines", "increase");
        }

        public virtual void OnLineIncreaseLongClick()
        {
            this.OnLineIncreaseClick();
        }

        public virtual void OnLineDecreaseClick()
        {
            this.PlaySpecific("decrease_lines", "decrease");
        }

        public virtual void OnLineDecreaseLongClick()
        {
            this.OnLineDecreaseClick();
        }

        public virtual void OnMultiplierIncreaseClick()
        {
            this.PlaySpecific("increase_multiplier", "increase");
        }

        public virtual void OnMultiplierIncreaseLongClick()
        {
            this.OnMultiplierIncreaseClick();
        }

        public virtual void OnMultiplierDecreaseClick()
        {
            this.PlaySpecific("decrease_multiplier", "decrease");
        }

        public virtual void OnMultiplierDecreaseLongClick()
        {
            this.OnMultiplierDecreaseClick();
        }

        public virtual void OnMaxBetClick()
        {
            // Max bet falls back to the spin click sound rather than to a generic increase or
            // decrease sound.
            this.PlaySpecific("max_bet", "spin_click");
        }

        public virtual void OnPaytableClick()
        {
            this.Play("paytable_click");
        }

        public virtual void OnSpinClick()
        {
            this.Play("spin_click");
        }

        /// <summary>
        /// Stop and double clicks play nothing here; subclasses can override them to add a sound.
        /// </summary>
        public virtual void OnStopClick()
        {
        }

        public virtual void OnSpinLongClick()
        {
            this.OnSpinClick();
        }

        public virtual void OnDoubleClick()
        {
        }
    }
}
