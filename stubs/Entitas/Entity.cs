// Stands in for Entitas' Entity: working replacement written from the callers. Components sit in an
// array by component index; every change is reported to the owning context, which updates its groups.
// Entities are plain objects compared by reference; nothing is pooled or recycled.
using System;

namespace Entitas {

    public interface IComponent { }

    public interface IEntity {
        bool HasComponent(int index);
    }

    interface IEntityOwner {
        ContextInfo contextInfo { get; }
        void OnComponentChanged(Entity entity, int index, IComponent previous, IComponent current);
        void OnDestroyed(Entity entity);
    }

    public class Entity : IEntity {

        IComponent[] _components;
        IEntityOwner _owner;

        internal void Initialize(int totalComponents, IEntityOwner owner) {
            _components = new IComponent[totalComponents];
            _owner = owner;
        }

        public bool HasComponent(int index) {
            return _components[index] != null;
        }

        public IComponent GetComponent(int index) {
            return _components[index];
        }

        /// <summary>
        /// Always a new instance, unlike Entitas, which reuses a pooled component of that index.
        /// </summary>
        public T CreateComponent<T>(int index) where T : new() {
            return new T();
        }

        public void AddComponent(int index, IComponent component) {
            if (HasComponent(index)) {
                throw new InvalidOperationException("Cannot add component '" + Name(index) + "': the entity already has it.");
            }
            Change(index, component);
        }

        public void RemoveComponent(int index) {
            if (!HasComponent(index)) {
                throw new InvalidOperationException("Cannot remove component '" + Name(index) + "': the entity does not have it.");
            }
            Change(index, null);
        }

        public void ReplaceComponent(int index, IComponent component) {
            Change(index, component);
        }

        public void Destroy() {
            for (int i = 0; i < _components.Length; i++) {
                if (_components[i] != null) {
                    Change(i, null);
                }
            }
            Owner().OnDestroyed(this);
            _owner = null;
        }

        void Change(int index, IComponent component) {
            var owner = Owner();
            var previous = _components[index];
            _components[index] = component;
            owner.OnComponentChanged(this, index, previous, component);
        }

        IEntityOwner Owner() {
            if (_owner == null) {
                throw new InvalidOperationException("The entity is destroyed.");
            }
            return _owner;
        }

        string Name(int index) {
            return _owner.contextInfo.componentNames[index];
        }
    }
}
