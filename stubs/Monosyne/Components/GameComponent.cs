// Stand-in for the Monosyne engine's component base: belongs to a game, is initialized before use and owns
// disposables (such as the content it was loaded from) that it disposes with itself.
using System;
using System.Collections.Generic;

namespace Monosyne.Components
{
    public abstract class GameComponent : IDisposable
    {
        private readonly List<IDisposable> _owned = new List<IDisposable>();

        protected GameComponent(Game game)
        {
            Game = game;
        }

        public Game Game { get; }

        /// <summary>The component's id in its scene.</summary>
        public string Id { get; set; }

        public bool IsInitialized { get; private set; }

        public bool IsDisposed { get; private set; }

        /// <summary>Whether the component is shown (a scene node and what it draws).</summary>
        public bool Visible { get; set; } = true;

        private bool _active = true;

        /// <summary>Whether the component is updated (kept for the one who ticks it to read back); ActiveChanged is raised
        /// when it changes.</summary>
        public bool Active
        {
            get => _active;
            set
            {
                if (_active == value)
                    return;
                _active = value;
                ActiveChanged?.Invoke(this);
            }
        }

        public event System.Action<GameComponent> ActiveChanged;

        /// <summary>Where the component is drawn among its siblings (higher above); kept for callers to read back.</summary>
        public int DrawOrder { get; set; }

        public void Initialize()
        {
            if (IsInitialized)
                return;
            IsInitialized = true;
            OnInitialize();
        }

        public void Deinitialize()
        {
            if (!IsInitialized)
                return;
            IsInitialized = false;
            OnDeinitialize();
        }

        protected virtual void OnInitialize() { }

        protected virtual void OnDeinitialize() { }

        /// <summary>The object is disposed when this component is.</summary>
        public T AddOwnership<T>(T obj) where T : IDisposable
        {
            if (obj != null && !_owned.Contains(obj))
                _owned.Add(obj);
            return obj;
        }

        public T RemoveOwnership<T>(T obj) where T : IDisposable
        {
            _owned.Remove(obj);
            return obj;
        }

        public virtual void Dispose()
        {
            if (IsDisposed)
                return;
            IsDisposed = true;
            Deinitialize();
            OnDispose();
            Dispose(true);
            // Owned objects go last, so what the component was loaded from outlives it.
            for (var i = _owned.Count - 1; i >= 0; i--)
                _owned[i].Dispose();
            _owned.Clear();
        }

        protected virtual void OnDispose() { }

        /// <summary>Releases what the component holds when it is disposed (disposing is true then).</summary>
        protected virtual void Dispose(bool disposing) { }

        /// <summary>A frame's update of the component; the one who ticks it calls it.</summary>
        public virtual void Update(GameTime time) { }
    }
}
