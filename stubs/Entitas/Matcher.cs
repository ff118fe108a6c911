// Stands in for Entitas' Matcher: working replacement written from the callers. AllOf/AnyOf over
// component indices; two matchers with the same index sets are equal, so they share one group.
using System.Collections.Generic;

namespace Entitas {

    public interface IMatcher<TEntity> where TEntity : class, IEntity {
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    public interface IAnyOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity { }

    public interface IAllOfMatcher<TEntity> : IAnyOfMatcher<TEntity> where TEntity : class, IEntity { }

    public class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : class, IEntity {

        int[] _allOfIndices = new int[0];
        int[] _anyOfIndices = new int[0];
        int[] _indices;

        public string[] componentNames { get; set; }

        public int[] indices {
            get {
                if (_indices == null) {
                    _indices = Merge(_allOfIndices, _anyOfIndices);
                }
                return _indices;
            }
        }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices) {
            return new Matcher<TEntity> { _allOfIndices = Merge(indices) };
        }

        /// <summary>
        /// Merges the indices of matchers of any size, unlike Entitas, which throws when a passed
        /// matcher has more than one index.
        /// </summary>
        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers) {
            return AllOf(Merge(IndicesOf(matchers)));
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices) {
            return new Matcher<TEntity> { _anyOfIndices = Merge(indices) };
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers) {
            return AnyOf(Merge(IndicesOf(matchers)));
        }

        public bool Matches(TEntity entity) {
            foreach (var index in _allOfIndices) {
                if (!entity.HasComponent(index)) return false;
            }
            if (_anyOfIndices.Length == 0) return true;
            foreach (var index in _anyOfIndices) {
                if (entity.HasComponent(index)) return true;
            }
            return false;
        }

        public override bool Equals(object obj) {
            var other = obj as Matcher<TEntity>;
            return other != null && Same(_allOfIndices, other._allOfIndices) && Same(_anyOfIndices, other._anyOfIndices);
        }

        public override int GetHashCode() {
            int hash = 17;
            foreach (var index in _allOfIndices) hash = hash * 31 + index;
            hash = hash * 31 + 1;
            foreach (var index in _anyOfIndices) hash = hash * 31 + index;
            return hash;
        }

        static int[][] IndicesOf(IMatcher<TEntity>[] matchers) {
            var result = new int[matchers.Length][];
            for (int i = 0; i < matchers.Length; i++) result[i] = matchers[i].indices;
            return result;
        }

        // Sorted and without repeats, so equal sets give equal arrays.
        static int[] Merge(params int[][] lists) {
            var set = new SortedSet<int>();
            foreach (var list in lists) set.UnionWith(list);
            var result = new int[set.Count];
            set.CopyTo(result);
            return result;
        }

        static bool Same(int[] a, int[] b) {
            if (a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++) {
                if (a[i] != b[i]) return false;
            }
            return true;
        }
    }
}
