// Stands in for Entitas' systems: working replacement written from the callers. The system
// interfaces, ReactiveSystem, and Systems/Feature, which run their children in the order added.
using System.Collections.Generic;

namespace Entitas {

    public interface ISystem { }
    public interface IInitializeSystem : ISystem { void Initialize(); }
    public interface IExecuteSystem : ISystem { void Execute(); }
    public interface ICleanupSystem : ISystem { void Cleanup(); }
    public interface ITearDownSystem : ISystem { void TearDown(); }

    public interface IReactiveSystem : IExecuteSystem {
        void Clear();
    }

    public abstract class ReactiveSystem<TEntity> : IReactiveSystem where TEntity : class, IEntity {

        readonly ICollector<TEntity> _collector;
        readonly List<TEntity> _buffer = new List<TEntity>();

        protected ReactiveSystem(IContext<TEntity> context) {
            _collector = GetTrigger(context);
        }

        protected ReactiveSystem(ICollector<TEntity> collector) {
            _collector = collector;
        }

        protected abstract ICollector<TEntity> GetTrigger(IContext<TEntity> context);
        protected abstract bool Filter(TEntity entity);
        protected abstract void Execute(List<TEntity> entities);

        public void Clear() { _collector.ClearCollectedEntities(); }

        // The filter runs now, not when the entity was collected.
        public void Execute() {
            _buffer.Clear();
            foreach (var entity in _collector.collectedEntities) {
                if (Filter(entity)) _buffer.Add(entity);
            }
            _collector.ClearCollectedEntities();
            if (_buffer.Count != 0) {
                Execute(_buffer);
            }
        }
    }

    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem {

        readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        public Systems Add(ISystem system) {
            if (system is IInitializeSystem) _initializeSystems.Add((IInitializeSystem)system);
            if (system is IExecuteSystem) _executeSystems.Add((IExecuteSystem)system);
            if (system is ICleanupSystem) _cleanupSystems.Add((ICleanupSystem)system);
            if (system is ITearDownSystem) _tearDownSystems.Add((ITearDownSystem)system);
            return this;
        }

        public void Initialize() { foreach (var system in _initializeSystems) system.Initialize(); }
        public void Execute() { foreach (var system in _executeSystems) system.Execute(); }
        public void Cleanup() { foreach (var system in _cleanupSystems) system.Cleanup(); }
        public void TearDown() { foreach (var system in _tearDownSystems) system.TearDown(); }

        public void ClearReactiveSystems() {
            foreach (var system in _executeSystems) {
                if (system is Systems) ((Systems)system).ClearReactiveSystems();
                else if (system is IReactiveSystem) ((IReactiveSystem)system).Clear();
            }
        }
    }

    public class Feature : Systems {
        public Feature(string name) { }
    }
}
