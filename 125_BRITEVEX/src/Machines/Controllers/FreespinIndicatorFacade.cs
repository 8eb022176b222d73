/*
 * Keeps two free-spin indicators in step, so that only the one for the current position is visible
 * while both hold the same count. Show and Hide act on the indicator chosen by Position and Show
 * also copies the count to the other one. Changing Position while shown moves the display to the
 * other indicator, using that indicator's own count.
 */
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.Machines.Controllers
{
    public class FreespinIndicatorFacade
    {
        public enum IndicatorPosition
        {
            Primary,
            Secondary,
            // The names the slot gives them: the secondary place while the jackpot panel is shown.
            Normal = Primary,
            JackpotVisible = Secondary,
        }

        private readonly IFreeSpinIndicator _primaryFreeSpinIndicator;
        private readonly IFreeSpinIndicator _secondaryFreeSpinIndicator;
        private IndicatorPosition _position;
        /// <summary>
        /// Starts as true, so a position change before the first Show displays nothing.
        /// </summary>
        private bool _isHidden;

        public FreespinIndicatorFacade(
            IFreeSpinIndicator primaryFreeSpinIndicator,
            IFreeSpinIndicator secondaryFreeSpinIndicator)
        {
            _primaryFreeSpinIndicator = primaryFreeSpinIndicator;
            _secondaryFreeSpinIndicator = secondaryFreeSpinIndicator;
            _isHidden = true;
        }

        public IndicatorPosition Position
        {
            get => _position;
            set
            {
                // Assigning the current position again does nothing.
                if (_position != value)
                {
                    _position = value;
                    ChangePosition(_position);
                }
            }
        }

        public int Count
        {
            // Read from the primary only; both indicators hold the same value as long as the count
            // is set through this class.
            get => _primaryFreeSpinIndicator.Count;
            set
            {
                _primaryFreeSpinIndicator.Count = value;
                _secondaryFreeSpinIndicator.Count = value;
            }
        }

        public void Show(int count)
        {
            _isHidden = false;
            if (Position == IndicatorPosition.Primary)
            {
                _primaryFreeSpinIndicator.Show(count);
                _secondaryFreeSpinIndicator.Count = count;
            }
            else
            {
                _secondaryFreeSpinIndicator.Show(count);
                _primaryFreeSpinIndicator.Count = count;
            }
        }

        public void Hide()
        {
            _isHidden = true;
            if (Position == IndicatorPosition.Primary)
            {
                _primaryFreeSpinIndicator.Hide();
            }
            else
            {
                _secondaryFreeSpinIndicator.Hide();
            }
        }


        /// <summary>
        /// Skips the swap while hidden, or when EqualsBySceneObject reports the two indicators as
        /// equal. Otherwise it shows the target indicator with its stored count and hides the
        /// other.
        /// </summary>
        private void ChangePosition(IndicatorPosition position)
        {
            if (_isHidden)
            {
                return;
            }

            if (_primaryFreeSpinIndicator.EqualsBySceneObject(_secondaryFreeSpinIndicator))
            {
                return;
            }

            if (position == IndicatorPosition.Primary)
            {
                _primaryFreeSpinIndicator.Show(_primaryFreeSpinIndicator.Count);
                _secondaryFreeSpinIndicator.Hide();
            }
            else
            {
                _secondaryFreeSpinIndicator.Show(_secondaryFreeSpinIndicator.Count);
                _primaryFreeSpinIndicator.Hide();
            }
        }
    }
}
