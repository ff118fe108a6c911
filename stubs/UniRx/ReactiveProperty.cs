// Stands in for UniRx's ReactiveProperty, the Subscribe/Where/SubscribeToText operators and AddTo (working replacement).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx.Triggers;

namespace UniRx
{
    public class ReactiveProperty<T> : IObservable<T>
    {
        T value;
        readonly List<IObserver<T>> observers = new List<IObserver<T>>();

        public ReactiveProperty(T initialValue)
        {
            value = initialValue;
        }

        // Subscribers hear only real changes.
        public T Value
        {
            get { return value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value)) return;
                this.value = value;
                foreach (IObserver<T> o in observers.ToArray()) o.OnNext(value);
            }
        }

        // A new subscriber hears the current value at once.
        public IDisposable Subscribe(IObserver<T> observer)
        {
            observers.Add(observer);
            observer.OnNext(value);
            return new Subscription(() => observers.Remove(observer));
        }

        public override string ToString()
        {
            return value == null ? "(null)" : value.ToString();
        }
    }

    class Subscription : IDisposable
    {
        readonly Action dispose;
        public Subscription(Action dispose) { this.dispose = dispose; }
        public void Dispose() { dispose(); }
    }

    class ActionObserver<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        public ActionObserver(Action<T> onNext) { this.onNext = onNext; }
        public void OnNext(T value) { onNext(value); }
        public void OnError(Exception error) { throw error; }
        public void OnCompleted() { }
    }

    class WhereObservable<T> : IObservable<T>
    {
        readonly IObservable<T> source;
        readonly Func<T, bool> predicate;
        public WhereObservable(IObservable<T> source, Func<T, bool> predicate) { this.source = source; this.predicate = predicate; }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            return source.Subscribe(new ActionObserver<T>(x => { if (predicate(x)) observer.OnNext(x); }));
        }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }
    }

    public static class Observable
    {
        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return new WhereObservable<T>(source, predicate);
        }
    }

    public static class UnityUIComponentExtensions
    {
        // Called as text.SubscribeToText(property): the text shows the value now and after each change.
        public static IDisposable SubscribeToText<T>(this Text text, IObservable<T> source)
        {
            return source.Subscribe(x => text.text = x.ToString());
        }
    }

    public static class DisposableExtensions
    {
        // Called as subscription.AddTo(this): disposed when the component's object is destroyed.
        public static T AddTo<T>(this T disposable, Component gameObjectComponent) where T : IDisposable
        {
            ObservableDestroyTrigger trigger = gameObjectComponent.GetComponent<ObservableDestroyTrigger>();
            if (trigger == null) trigger = gameObjectComponent.gameObject.AddComponent<ObservableDestroyTrigger>();
            trigger.AddDisposableOnDestroy(disposable);
            return disposable;
        }
    }
}

namespace UniRx.Triggers
{
    public class ObservableDestroyTrigger : MonoBehaviour
    {
        readonly List<IDisposable> disposables = new List<IDisposable>();

        public void AddDisposableOnDestroy(IDisposable disposable)
        {
            disposables.Add(disposable);
        }

        void OnDestroy()
        {
            foreach (IDisposable d in disposables) d.Dispose();
        }
    }
}
