// Stand-in for ootii's Message Dispatcher (com.ootii.Messages): messages reach the listeners of their type, at once or after a delay on the engine clock.
using System.Collections.Generic;
using StandIn;
using UnityEngine;

namespace com.ootii.Messages
{
    /// <summary>
    /// Routes each message by its Type string to the handlers registered for it, ignoring
    /// Recipient; delayed messages wait for a Host.Updated tick whose Time.time reaches their due
    /// time, and every send is also logged.
    /// </summary>
    public class Message
    {
        public object Sender;
        public object Recipient;
        public string Type;
        public object Data;
        internal float time;
    }

    public delegate void MessageHandler(Message message);

    public static class MessageDispatcher
    {
        private static readonly Dictionary<string, MessageHandler> listeners = new Dictionary<string, MessageHandler>();
        private static readonly List<Message> delayed = new List<Message>();

        static MessageDispatcher()
        {
            Host.Cleared += () =>
            {
                listeners.Clear();
                delayed.Clear();
            };
            Host.Updated += seconds =>
            {
                foreach (Message message in delayed.FindAll(m => m.time <= Time.time))
                {
                    delayed.Remove(message);
                    Deliver(message);
                }
            };
        }

        public static void AddListener(string type, MessageHandler handler)
        {
            listeners.TryGetValue(type, out MessageHandler current);
            listeners[type] = current + handler;
        }

        public static void RemoveListener(string type, MessageHandler handler)
        {
            if (listeners.TryGetValue(type, out MessageHandler current))
            {
                listeners[type] = current - handler;
            }
        }

        public static void SendMessage(object sender, string type, object data, float delay)
        {
            SendMessage(sender, null, type, data, delay);
        }

        public static void SendMessage(object sender, object recipient, string type, object data, float delay)
        {
            Message message = new Message { Sender = sender, Recipient = recipient, Type = type, Data = data, time = Time.time + delay };
            Debug.Log("Message " + type + " " + data);
            if (delay > 0)
            {
                delayed.Add(message);
            }
            else
            {
                Deliver(message);
            }
        }

        private static void Deliver(Message message)
        {
            if (listeners.TryGetValue(message.Type, out MessageHandler handler) && handler != null)
            {
                handler(message);
            }
        }
    }
}
