/*
 * Drives the highlight run over a list of item views. StartGame hides every item, stores the
 * winning id and highlights a random item, and each timer expiry moves the highlight to another
 * random item. StopGame ends the run, marks the item whose Id equals the stored winner and returns
 * that id, so the outcome is fixed in StartGame whatever item is highlighted at the stop. AddItems
 * has to come first, since every step indexes into the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using SF.Common.Time;
using SF.Common.Utils;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.View.Utils
{
    public class WhammyMinigameAnimator : IWhammyMinigameAnimator, IDisposable
    {
        private const int Interval = 10;
        
        private readonly CountDownTimer _countDownTimer;
        private readonly IRandomProvider _randomProvider;

        private int _winItemId;
        private int _selectedId;
        private List<WhammyMinigameMainScreenItemView> _items = new List<WhammyMinigameMainScreenItemView>();
        
        public WhammyMinigameAnimator(IRandomProvider randomProvider)
        {
            _randomProvider = randomProvider;
            
            _countDownTimer = new CountDownTimer(DateTime.Now, CountDownMode.Regular, Interval);
            _countDownTimer.Expire += OnTimerExpire;
        }

        public void AddItems(List<WhammyMinigameMainScreenItemView> items)
        {
            _items = items;
        }
        
        public void StartGame(int winItemId)
        {
            foreach (var item in _items)
            {
                item.SetHideState();
            }
            _winItemId = winItemId;
            Step();
        }

        private void Step()
        {
            // _selectedId is a list index, not an item Id; the item count is the upper bound given
            // to the random provider, and nothing keeps the same item from being picked twice in a
            // row.
            _selectedId = _randomProvider.GetInt(0, _items.Count);
            _items[_selectedId].ToggleBorder(true);
            _countDownTimer.ResetAndStart(200);
        }

        private void NextStep()
        {
            _items[_selectedId].ToggleBorder(false);
            Step();
        }
        
        private void OnTimerExpire()
        {
            NextStep();
        }

        public int StopGame()
        {
            _items[_selectedId].ToggleBorder(false);
            _countDownTimer.Stop();
            _items.FirstOrDefault(i => i.Id == _winItemId)?.SetWinState();
            return _winItemId;
        }

        public void Dispose()
        {
            if (_countDownTimer != null)
                _countDownTimer.Expire -= OnTimerExpire;
            _countDownTimer.DisposeIfNotNull();
        }
        
    }
}
