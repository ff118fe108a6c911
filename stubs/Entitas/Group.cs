// Stands in for Entitas' Group: working replacement written from the callers. Holds the entities that
// match one matcher and raises Added/Removed/Updated as they change.
using System.Collections.Generic;

namespace Entitas {

    public delegate void GroupChanged<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent component) where TEntity : class, IEntity;

    public delegate void GroupUpdated<TEntity>(IGroup<TEntity> group, TEntity entity, int index, IComponent previousComponent, IComponent newComponent) where TEntity : class, IEntity;

    public interface IGroup<TEntity> where TEntity : class, IEntity {
        event GroupChanged<TEntity> OnEntityAdded;
        event GroupChanged<TEntity> OnEntityRemoved;
        event GroupUpdated<TEntity> OnEntityUpdated;
        TEntity[] GetEntities();
        TEntity GetSingleEntity();
    }

    public class Group<TEntity> : IGroup<TEntity> where TEntity : class, IEntity {

        public event GroupChanged<TEntity> OnEntityAdded;
        public event GroupChanged<TEntity> OnEntityRemoved;
        public event GroupUpdated<TEntity> OnEntityUpdated;

        readonly IMatcher<TEntity> _matcher;
        readonly HashSet<TEntity> _entities = new HashSet<TEntity>();
        TEntity[] _entitiesCache;

        public Group(IMatcher<TEntity> matcher) {
            _matcher = matcher;
        }

        // A new array after every change, so callers may change the group while they walk it.
        public TEntity[] GetEntities() {
            if (_entitiesCache == null) {
                _entitiesCache = new TEntity[_entities.Count];
                _entities.CopyTo(_entitiesCache);
            }
            return _entitiesCache;
        }

        public TEntity GetSingleEntity() {
            if (_entities.Count > 1) {
                throw new System.InvalidOperationException("The group holds " + _entities.Count + " entities, not one.");
            }
            foreach (var entity in _entities) {
                return entity;
            }
            return null;
        }

        internal void HandleEntitySilently(TEntity entity) {
            if (_matcher.Matches(entity)) {
                _entities.Add(entity);
            }
        }

        internal void HandleEntity(TEntity entity, int index, IComponent component) {
            if (_matcher.Matches(entity)) {
                if (_entities.Add(entity)) {
                    _entitiesCache = null;
                    if (OnEntityAdded != null) OnEntityAdded(this, entity, index, component);
                }
            } else if (_entities.Remove(entity)) {
                _entitiesCache = null;
                if (OnEntityRemoved != null) OnEntityRemoved(this, entity, index, component);
            }
        }

        // A replaced component counts as removed and added again, so Added collectors collect it anew.
        internal void UpdateEntity(TEntity entity, int index, IComponent previous, IComponent current) {
            if (_entities.Contains(entity)) {
                if (OnEntityRemoved != null) OnEntityRemoved(this, entity, index, previous);
                if (OnEntityAdded != null) OnEntityAdded(this, entity, index, current);
                if (OnEntityUpdated != null) OnEntityUpdated(this, entity, index, previous, current);
            }
        }
    }
}
