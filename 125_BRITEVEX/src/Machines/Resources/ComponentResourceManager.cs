/*
 * Caches scene nodes by path, building each one at most once and wrapping content failures as
 * ResourceMissingException. Callers fill the cache with Build or TryBuild and read it with Get or
 * TryGet. Initialize and Deinitialize run over every cached node. Dispose detaches each node from
 * its parent, disposes it and empties the cache.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ContentSystem;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Resources
{
    public class ComponentResourceManager: IDisposable
    {
        private readonly Dictionary<string, AbstractNode> _resources = new Dictionary<string, AbstractNode>();

        public bool HasResources => _resources.Count > 0;

        public void Build(string path, Func<AbstractNode> buildFunc)
        {
            try
            {
                // An existing path skips buildFunc, so a second Build with a different func keeps
                // the first node.
                if (!_resources.TryGetValue(path, out AbstractNode resource))
                {
                    resource = buildFunc();
                    _resources.Add(path, resource);
                }
            }
            catch (ContentException e)
            {
                throw new ResourceMissingException($"Failed to build resource by path '{path}'", e);
            }
        }

        public bool TryBuild(string path, Func<AbstractNode> buildFunc)
        {
            // TryBuild turns only the wrapped content failure into false.
            try
            {
                Build(path, buildFunc);
                return true;
            }
            catch (ResourceMissingException)
            {
                return false;
            }
        }

        public AbstractNode Get(string path)
        {
            if (!_resources.TryGetValue(path, out AbstractNode resource))
            {
                // With a debugger attached, a missing path breaks before the exception is thrown.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                throw new ResourceMissingException($"Failed to get resource by path '{path}'");
            }
            return resource;
        }

        public AbstractNode TryGet(string path)
        {
            // A missing path yields null instead of throwing.
            _resources.TryGetValue(path, out AbstractNode resource);
            return resource;
        }

        public void Initialize()
        {
            foreach (var component in _resources)
            {
                component.Value.Initialize();
            }
        }

        public void Deinitialize()
        {
            foreach (var component in _resources)
            {
                component.Value.Deinitialize();
            }
        }

        
        public void Dispose()
        {
            foreach (var node in _resources.Values)
            {
                var parent = node.Parent;
                // A node that still has a parent at disposal triggers a debugger break and is then
                // removed from that parent, which is cast to ContainerNode.
                if (parent != null)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }
                    ((ContainerNode)parent).RemoveChild(node);
                }
                node.Dispose();
            }

            _resources.Clear();
        }
    }
}
