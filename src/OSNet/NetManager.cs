/*
 * Routes server messages to SCMessage subclasses. Awake connects with Receive as the callback, and
 * each incoming event name selects the type to deserialize before its OnData runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using StandIn;
using UnityEngine;

namespace OSNet
{
    public class NetManager : MonoBehaviour
    {
        public static NetManager Instance;

        /// <summary>
        /// Built once by reflection. Every concrete SCMessage subclass is instantiated to read its
        /// event name, so each one needs a parameterless constructor and a unique name, or
        /// ToDictionary throws.
        /// </summary>
        private static readonly Dictionary<string, Type> messageTypes = typeof(SCMessage).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(SCMessage)) && !t.IsAbstract)
            .ToDictionary(t => ((SCMessage)Activator.CreateInstance(t)).GetEvent());

        private void Awake()
        {
            Instance = this;
            PvpServer.Connect(Receive);
        }

        public bool IsOnline()
        {
            return PvpServer.Connected;
        }

        private void Receive(string eventName, string json)
        {
            // Unknown event names are dropped without an error.
            if (messageTypes.TryGetValue(eventName, out Type type))
            {
                SCMessage message = (SCMessage)JsonSerializer.Deserialize(json, type, new JsonSerializerOptions { IncludeFields = true });
                message.OnData();
            }
        }
    }
}
