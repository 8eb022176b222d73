/*
 * Owns at most one lazily created UI control of type T and removes it when its reference count
 * falls to zero. Create builds the control through the UI factory and runs the optional create
 * callback. AddRef and Release adjust the count and throw when no control exists. Remove runs the
 * optional remove callback, then disposes and clears the control, and Dispose removes any existing
 * control whatever the count.
 */
using System;
using SF.Common.UI;
using BRITEVEX.Machines.Resources;

namespace BRITEVEX.Machines.Slots.Games.Common.ResourceManagement
{
    public class UiControlRefManager<T> : IDisposable
        where T : UIControlV3
    {
        private readonly MachinesUIFactory _uiFactory;

        private readonly Action<T> _createAction;

        private readonly Action<T> _removeAction;

        private ulong _references;

        private T _instance;

        public T Instance
        {
            get { return _instance; }
        }

        public UiControlRefManager(MachinesUIFactory uiFactory, Action<T> createAction = null, Action<T> removeAction = null)
        {
            _uiFactory = uiFactory;
            _createAction = createAction;
            _removeAction = removeAction;
        }

        /// <summary>
        /// Returns early when a control already exists, and never adds a reference, so callers pair
        /// it with AddRef.
        /// </summary>
        public void Create()
        {
            if (_instance != null)
            {
                return;
            }

            _instance = _uiFactory.CreateAndInitialize<T>();
            if (_createAction != null)
            {
                _createAction.Invoke(_instance);
            }
        }

        public void AddRef()
        {
            if (_instance == null)
            {
                throw new InvalidOperationException("Instance is not created. Please, call Create method first.");
            }

            _references++;
        }

        public void Release()
        {
            if (_instance == null)
            {
                throw new InvalidOperationException("Instance is not created. Please, call Create method first.");
            }

            // Each Release must match an earlier AddRef: the count is zero after Create, and the
            // control goes away only when a decrement lands exactly on zero.
            _references--;
            if (_references == 0)
            {
                Remove();
            }
        }

        public void Dispose()
        {
            if (_instance != null)
            {
                // Reset so that a later Create starts again from zero references.
                _references = 0;
                Remove();
            }
        }

        private void Remove()
        {
            if (_instance == null)
            {
                throw new InvalidOperationException("Instance is not created. Please, call Create method first.");
            }

            // The remove callback sees the control before it is disposed.
            if (_removeAction != null)
            {
                _removeAction.Invoke(_instance);
            }

            _instance.Dispose();
            _instance = null;
        }
    }
}
