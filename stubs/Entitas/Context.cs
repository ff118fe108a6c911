// Stands in for Entitas' Context: working replacement written from the callers. Creates entities,
// keeps one group per structurally equal matcher and tells the groups about component changes.
using System;
using System.Collections.Generic;

namespace Entitas {

    public interface IAERC { }

    // No retain counting is needed: entities are never recycled.
    public sealed class SafeAERC : IAERC {
        public SafeAERC(IEntity entity) { }
    }

    public class ContextInfo {
        public readonly string[] componentNames;

        public ContextInfo(string name, string[] componentNames, Type[] componentTypes) {
            this.componentNames = componentNames;
        }
    }

    public interface IContext<TEntity> where TEntity : class, IEntity {
        IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher);
    }

    public class Context<TEntity> : IContext<TEntity>, IEntityOwner where TEntity : Entity, new() {

        readonly int _totalComponents;
        readonly ContextInfo _contextInfo;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        readonly Dictionary<IMatcher<TEntity>, Group<TEntity>> _groups = new Dictionary<IMatcher<TEntity>, Group<TEntity>>();
        readonly List<Group<TEntity>>[] _groupsForIndex;

        /// <summary>
        /// startCreationIndex and aercFactory are ignored: entities get no creation index and are
        /// never reused, unlike Entitas, which numbers entities and pools destroyed ones.
        /// </summary>
        public Context(int totalComponents, int startCreationIndex, ContextInfo contextInfo, Func<IEntity, IAERC> aercFactory) {
            _totalComponents = totalComponents;
            _contextInfo = contextInfo;
            _groupsForIndex = new List<Group<TEntity>>[totalComponents];
        }

        ContextInfo IEntityOwner.contextInfo { get { return _contextInfo; } }

        public TEntity CreateEntity() {
            var entity = new TEntity();
            entity.Initialize(_totalComponents, this);
            _entities.Add(entity);
            return entity;
        }

        public void DestroyAllEntities() {
            foreach (var entity in new List<TEntity>(_entities)) {
                entity.Destroy();
            }
        }

        public IGroup<TEntity> GetGroup(IMatcher<TEntity> matcher) {
            Group<TEntity> group;
            if (!_groups.TryGetValue(matcher, out group)) {
                group = new Group<TEntity>(matcher);
                foreach (var entity in _entities) {
                    group.HandleEntitySilently(entity);
                }
                _groups.Add(matcher, group);
                foreach (var index in matcher.indices) {
                    if (_groupsForIndex[index] == null) {
                        _groupsForIndex[index] = new List<Group<TEntity>>();
                    }
                    _groupsForIndex[index].Add(group);
                }
            }
            return group;
        }

        void IEntityOwner.OnComponentChanged(Entity entity, int index, IComponent previous, IComponent current) {
            var groups = _groupsForIndex[index];
            if (groups == null) {
                return;
            }
            var tEntity = (TEntity)entity;
            // By index, so a handler that creates a group meanwhile does not break the loop.
            for (int i = 0; i < groups.Count; i++) {
                if (previous != null && current != null) {
                    groups[i].UpdateEntity(tEntity, index, previous, current);
                } else {
                    groups[i].HandleEntity(tEntity, index, current ?? previous);
                }
            }
        }

        void IEntityOwner.OnDestroyed(Entity entity) {
            _entities.Remove((TEntity)entity);
        }
    }
}
