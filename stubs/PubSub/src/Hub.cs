// Stands in for the PubSub library (upta/pubsub): an in-process hub that delivers published messages to subscribers by type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PubSub
{
    /// <summary>
    /// Delivers each published message to every live subscription whose message type is the published type or one of its base types.
    /// </summary>
    public class Hub
    {
        private readonly List<Handler> handlers = new List<Handler>();

        public static Hub Default { get; } = new Hub();

        public void Publish<T>(T data = default(T))
        {
            foreach (var handler in GetAliveHandlers<T>())
            {
                switch (handler.Action)
                {
                    case Action<T> action:
                        action(data);
                        break;
                    case Func<T, Task> func:
                        func(data);
                        break;
                }
            }
        }

        public void Subscribe<T>(Action<T> handler)
        {
            Subscribe(this, handler);
        }

        public void Subscribe<T>(Func<T, Task> handler)
        {
            Subscribe(this, handler);
        }

        public void Subscribe<T>(object subscriber, Action<T> handler)
        {
            Add(subscriber, handler, typeof(T));
        }

        public void Subscribe<T>(object subscriber, Func<T, Task> handler)
        {
            Add(subscriber, handler, typeof(T));
        }

        /// <summary>Removes every subscription made by the subscriber.</summary>
        public void Unsubscribe(object subscriber)
        {
            Remove(h => !h.Sender.IsAlive || Equals(h.Sender.Target, subscriber));
        }

        /// <summary>Removes the hub's own subscriptions (those made without a subscriber) to messages of type T.</summary>
        public void Unsubscribe<T>()
        {
            Unsubscribe<T>(this);
        }

        /// <summary>Removes the subscriber's subscriptions to messages of type T.</summary>
        public void Unsubscribe<T>(object subscriber)
        {
            Remove(h => !h.Sender.IsAlive || (Equals(h.Sender.Target, subscriber) && h.Type == typeof(T)));
        }

        /// <summary>Removes the hub's own subscription with this very handler; a new lambda matches nothing.</summary>
        public void Unsubscribe<T>(Action<T> handler)
        {
            Remove(h => !h.Sender.IsAlive || (Equals(h.Sender.Target, this) && h.Type == typeof(T) && Equals(h.Action, handler)));
        }

        private void Add(object subscriber, Delegate action, Type type)
        {
            lock (handlers)
            {
                handlers.Add(new Handler { Action = action, Sender = new WeakReference(subscriber), Type = type });
            }
        }

        private void Remove(Func<Handler, bool> match)
        {
            lock (handlers)
            {
                handlers.RemoveAll(h => match(h));
            }
        }

        private List<Handler> GetAliveHandlers<T>()
        {
            lock (handlers)
            {
                handlers.RemoveAll(h => !h.Sender.IsAlive);
                return handlers.Where(h => h.Type.IsAssignableFrom(typeof(T))).ToList();
            }
        }

        private class Handler
        {
            public Delegate Action { get; set; }

            public WeakReference Sender { get; set; }

            public Type Type { get; set; }
        }
    }

    /// <summary>
    /// Present for the app's container registration (MainActivity names the type only).
    /// </summary>
    public class PubSubPipelineFactory
    {
    }
}
