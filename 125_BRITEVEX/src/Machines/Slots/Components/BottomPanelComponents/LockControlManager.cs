using System;
using System.Collections.Generic;
using System.Linq;
using SF.Common.Logging;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents
{
    /// <summary> Обеспечивает корректное выполнение открытия и блокировки объекта. </summary>
    /// <remarks>
    /// Имеет внутренний счетчик блокировок. При попытке 
    /// заблокировать объект вызывает его Lock метод. Если  объект был заблокирован,
    /// то внутренний счетчик инкрементируется. При выполнении обратной операции вызывается
    /// Restore только тогда, когда все ключи разблокировались. Если один ключ разблокирует ранее не 
    /// заблокированный ключ, то такая попытка просто игнорируется.
    /// Добавлен дополнительный счетчик при попытке разблокировать экран,
    /// но он заблокирован по нескольким ключам, но в итоге всё-таки разблокирован.
    /// И по этой причине возникала ошибка, что какой-то объект разблокировал не то-то.
    /// </remarks>
    public class LockControlManager : ILockable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("LockControlManager");
        /// <summary>
        /// Key that is never counted. Locking with it runs the lock action only; unlocking with it
        /// attempts a restore with no counter check.
        /// </summary>
        public static string IgnoreCase = "LockControlManager.IgnoreCase";
        private readonly string _managedObject;

        /// <summary> Содержит список заблокированных ключей в виде строк </summary>
        private readonly Dictionary<string, int> _lockedCounter;

        /// <summary> Дополнительный счетчик для разблокировки
        /// и попытке разблокировать объект,
        /// но он заблокирован по нескольким ключам, 
        /// но в итоге всё-таки разблокирован.
        /// По этой причине возникала ошибка,
        /// что какой-то объект разблокировал не то-то
        /// </summary>
        private int _restoreInternalCounter;

        /// <summary>  
        /// Действие для блокировки объекта
        /// </summary>
        private readonly Action _lockAction;

        /// <summary>  
        /// Действие для разблокировки объекта
        /// </summary>
        /// <remarks>Метод непосредственно открывает объект</remarks>
        private readonly Action _restoreAction;

        /// <summary> Разблокирован ли объект полностью </summary>
        public bool IsUnlocked { get { return IsAllFeaturesUnlocked(); } }

        public LockControlManager(string managedObject, Action lockAction, Action restoreAction)
        {
            _managedObject = managedObject;
            _lockAction = lockAction;
            _restoreAction = restoreAction;
            _lockedCounter = new Dictionary<string, int>();
        }

        /// <summary> Блокирует объект по ключу featureName и увеличивает счетчик блокировок этого ключа </summary>
        public void Lock(string featureName)
        {
            // Repeated locks by the same key stack: two Lock("A") calls need two UnLock("A")
            // calls.
            if (_lockedCounter.ContainsKey(featureName))
            {
                _lockedCounter[featureName]++;
            }
            else if (featureName != IgnoreCase)
            {
                _lockedCounter[featureName] = 1;
            }

            // The lock action runs on every call, even when the object is already locked.
            _lockAction.Invoke();
        }

        /// <summary> Проверяет блокировку объекта ключом featureName </summary>
        public bool IsLockedBy(string featureName)
        {
            return _lockedCounter.ContainsKey(featureName) && _lockedCounter[featureName] > 0;
        }

        public void UnLock(string featureName)
        {
            if (featureName == IgnoreCase)
            {
                RestoreBlocks();
                return;
            }

            if (_lockedCounter.ContainsKey(featureName))
            {
                // A key whose count is already zero is left unchanged and only logged, so extra
                // unlocks cannot push the counter negative.
                if (_lockedCounter[featureName] > 0)
                {
                    _lockedCounter[featureName]--;
                    RestoreBlocks();
                }
                else
                {
                    Log.Debug(LogCategory.Machine, $"LockControlManager: {_managedObject} was unlocked by key {featureName}. Attempt redundant unlock");
                }
            }
            else
            {
                Log.Debug(LogCategory.Machine, $"LockControlManager: {_managedObject} is not locked by key {featureName}");
            }
        }

        /// <summary>
        /// Restoring while other keys are still locked is postponed, not dropped. Example: Lock A,
        /// Lock B, UnLock A leaves 1 pending; UnLock B then invokes the restore action twice, once
        /// directly and once for the pending restore.
        /// </summary>
        private void RestoreBlocks()
        {
            //Все функции встали на свои места
            if (IsAllFeaturesUnlocked())
            {
                _restoreAction.Invoke();

                //Однако некоторые запросы не выполнялись, потому что
                //функция была заблокирована некоторой другой функциональностью
                while (_restoreInternalCounter > 0)
                {
                    _restoreInternalCounter--;
                    _restoreAction.Invoke();
                }
            }
            else
            {
                //Увеличиваем очередь до полной разблокировки функции
                _restoreInternalCounter++;
            }
        }

        private bool IsAllFeaturesUnlocked()
        {
            // True when no key has a nonzero count, including when no key was ever locked.
            return _lockedCounter.All(x => x.Value == 0);
        }
    }
}
