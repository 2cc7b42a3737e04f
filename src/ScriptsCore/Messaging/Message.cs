/*
 * Defines the Message base type and a static publish-subscribe bus keyed by message type.
 * AddListener chains handlers into one multicast delegate per type, RemoveListener unchains them
 * and drops the entry once none remain, and Dispatch invokes the chain stored for typeof(T).
 * Because the key is the compile-time T, a message dispatched through a variable of its base type
 * reaches only the base type's listeners.
 */
namespace Assets.ScriptsCore.Messaging
{
    /// <summary>
    /// Messages are used to determine actions between systems
    /// without the systems explicitly knowing about each other.
    /// </summary>
    public abstract class Message
    {
    }

    /// <summary>
    /// A simple message bus implementation that takes the message send/receive methodology.
    /// </summary>
    public class MessageBus
    {
        public delegate void MessageBusHandler<T>(T message) where T : Message;

        private static readonly System.Collections.Generic.Dictionary<System.Type, System.Delegate> Delegates =
            new System.Collections.Generic.Dictionary<System.Type, System.Delegate>();

        public static void AddListener<T>(MessageBusHandler<T> handler) where T : Message
        {
            System.Delegate @delegate;

            if (Delegates.TryGetValue(typeof(T), out @delegate))
            {
                // Adding the same handler twice makes it run twice on each dispatch, and
                // Delegate.Remove later takes out only its last occurrence.
                Delegates[typeof(T)] = System.Delegate.Combine(@delegate, handler);
            }
            else
            {
                Delegates[typeof(T)] = handler;
            }
        }

        public static void RemoveListener<T>(MessageBusHandler<T> handler) where T : Message
        {
            System.Delegate @delegate;
            if (!Delegates.TryGetValue(typeof(T), out @delegate))
            {
                return;
            }

            var currDelegate = System.Delegate.Remove(@delegate, handler);

            if (currDelegate == null)
            {
                Delegates.Remove(typeof(T));
            }
            else
            {
                Delegates[typeof(T)] = currDelegate;
            }
        }

        public static void Dispatch<T>(T message) where T : Message
        {
            if (message == null)
            {
                throw new System.ArgumentNullException("message");
            }

            System.Delegate @delegate;
            if (!Delegates.TryGetValue(typeof(T), out @delegate))
            {
                return;
            }

            var callback = @delegate as MessageBusHandler<T>;
            if (callback != null)
            {
                // Handlers run in the order they were added, and an exception in one stops the
                // handlers after it.
                callback(message);
            }
        }
    }
}
