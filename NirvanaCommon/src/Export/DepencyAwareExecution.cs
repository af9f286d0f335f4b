/*
 * Runs keyed actions in dependency order. Execute repeatedly takes the leaves, meaning nodes that
 * are not the From side of any remaining dependency. It runs and removes each leaf, along with the
 * dependencies pointing To it. Any node left once no leaves remain means a cycle.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nirvana.Common.Export
{
    internal class DepencyAwareExecution<T>
    {
        private Dictionary<T, Action<T>> _nodes;

        private IEqualityComparer<T> _comparer;


        public DepencyAwareExecution()
        {
            _nodes = new Dictionary<T, Action<T>>();
        }

        public DepencyAwareExecution(IEqualityComparer<T> comparer)
        {
            _nodes = new Dictionary<T, Action<T>>(comparer);
            _comparer = comparer;
        }

        public void AddNode(T node, Action<T> action)
        {
            _nodes.Add(node, action);
        }

        public void AddDependency(T from, T to)
        {
            // A pair (From A, To B) holds A back until B has run. If B was never added as a node,
            // A never becomes a leaf.
            _dependencies.Add(new Dependency<T>{From = from, To = to});
        }

        public void Execute()
        {
            // ToList materializes the leaves, so removing nodes inside the loop does not disturb
            // the enumeration. Each pass runs every node that is ready at that point.
            var leafs = GetLeafs();
            while (leafs.Count()>0)
            {
                foreach (var leaf in leafs)
                {
                    PerformAction(leaf);
                    RemoveNode(leaf);
                }
                leafs = GetLeafs();
            }

            // anything remaining indicates that there 
            // is a circular reference
            if (_nodes.Count>0)
            {
                throw new CircularDependencyException();
            }
        }

        private void PerformAction(T leaf)
        {
            _nodes[leaf](leaf);
        }

        private void RemoveNode(T leaf)
        {
            _nodes.Remove(leaf);

            if (_comparer == null)
            {
                _dependencies.RemoveAll(d => d.To.Equals(leaf));
            }
            else
            {
                _dependencies.RemoveAll(d => _comparer.Equals(d.To, leaf));
            }
        }

        private IEnumerable<T> GetLeafs()
        {
            if (_comparer == null)
                return _nodes.Keys.Except(_dependencies.Select(d => d.From)).ToList();
            else
                return _nodes.Keys.Except(_dependencies.Select(d => d.From),_comparer).ToList();
        }

        private class Dependency<TD>
        {
            public TD From { get; set; }
            public TD To { get; set; }
        }

        private List<Dependency<T>> _dependencies = new List<Dependency<T>>();
    }

    internal class CircularDependencyException : Exception
    {
        public CircularDependencyException()
        {
            
        }
    }
}
