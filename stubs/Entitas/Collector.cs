// Stands in for Entitas' Collector: working replacement written from the callers. Collects the
// entities a group reports as added (also on a component replace) until the reactive system clears it.
using System.Collections.Generic;

namespace Entitas {

    public interface ICollector<TEntity> where TEntity : class, IEntity {
        HashSet<TEntity> collectedEntities { get; }
        void ClearCollectedEntities();
    }

    public class Collector<TEntity> : ICollector<TEntity> where TEntity : class, IEntity {

        readonly HashSet<TEntity> _collectedEntities = new HashSet<TEntity>();

        public Collector(IGroup<TEntity> group) {
            group.OnEntityAdded += AddEntity;
        }

        public HashSet<TEntity> collectedEntities { get { return _collectedEntities; } }

        public void ClearCollectedEntities() {
            _collectedEntities.Clear();
        }

        void AddEntity(IGroup<TEntity> group, TEntity entity, int index, IComponent component) {
            _collectedEntities.Add(entity);
        }
    }

    public static class CollectorContextExtension {
        public static ICollector<TEntity> CreateCollector<TEntity>(this IContext<TEntity> context, IMatcher<TEntity> matcher) where TEntity : class, IEntity {
            return new Collector<TEntity>(context.GetGroup(matcher));
        }
    }
}
