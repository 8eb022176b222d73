// Stand-in for the framework's touch hook (BRITEVEX.Contracts.Common): watches the screen's touches; a touch that lands
// on none of its ignored or cumulative nodes raises Canceled. Remove stops the watching.
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Input;
using Monosyne.Scene.V3;

namespace BRITEVEX.Contracts.Common
{
    public class TouchHook : ITouchHook
    {
        private readonly TouchPanel _touchPanel;
        private readonly List<ContainerNode> _nodes = new List<ContainerNode>();

        public TouchHook(TouchPanel touchPanel)
        {
            _touchPanel = touchPanel;
            Add();
        }

        private bool _watching;

        public void Add()
        {
            if (_watching)
                return;
            _watching = true;
            _touchPanel.Down += OnTouchDown;
        }

        public void Dispose() => Remove();

        public event Action Canceled;

        public void AddIgnoredObjects(params ContainerNode[] nodes) => _nodes.AddRange(nodes.Where(n => n != null));

        public void AddCumulative(params ContainerNode[] nodes) => _nodes.AddRange(nodes.Where(n => n != null));

        public void Add(SF.Common.ExclusivityState exclusivity, params ContainerNode[] nodes) => AddIgnoredObjects(nodes);

        public void Cancel()
        {
            _touchPanel.Down -= OnTouchDown;
            Canceled?.Invoke();
        }

        public void Remove()
        {
            _watching = false;
            _touchPanel.Down -= OnTouchDown;
            _nodes.Clear();
        }

        public void Add(SF.Common.ExclusivityState exclusivity)
        {
            _touchPanel.Down -= OnTouchDown;
            _touchPanel.Down += OnTouchDown;
        }

        private void OnTouchDown(Touch touch)
        {
            if (!_nodes.Any(node => node.IsInPoint(node.CalculateWorldToLocal(touch.Location))))
                Canceled?.Invoke();
        }
    }
}
