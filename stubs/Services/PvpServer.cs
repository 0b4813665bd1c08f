// Stand-in for the PvP game server: one client connects, and the host or a test makes the server send it a message (event name and JSON).
using System;
using UnityEngine;

namespace StandIn
{
    public static class PvpServer
    {
        private static Action<string, string> client;

        static PvpServer()
        {
            Host.Cleared += Disconnect;
        }

        public static bool Connected
        {
            get { return client != null; }
        }

        public static void Connect(Action<string, string> receive)
        {
            client = receive;
            Debug.Log("PvP server: client connected");
        }

        public static void Disconnect()
        {
            client = null;
        }

        public static void Send(string eventName, string json)
        {
            client?.Invoke(eventName, json);
        }
    }
}
