/*
 * Selection state for one card: Id, DuplicatesCount and AlbumId as plain fields, plus two flags.
 * Each flag's setter raises its change event on every assignment, even when the value is
 * unchanged. Both events start with empty handlers, and IsCanSelect starts true.
 */
using System;

namespace BRITEVEX.GiftCoupons.ViewModel
{
    public class CardSelectionViewModel
    {
        public int Id;
        public int DuplicatesCount;
        public int AlbumId;
        public event Action<CardSelectionViewModel> SelectedChanged = a => { };
        public event Action IsCanSelectChanged = () => { };


        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                SelectedChanged(this);
            }
        }

        private bool _isCanSelect = true;

        public bool IsCanSelect
        {
            get { return _isCanSelect; }
            set
            {
                _isCanSelect = value;
                IsCanSelectChanged();
            }
        }
    }
}
