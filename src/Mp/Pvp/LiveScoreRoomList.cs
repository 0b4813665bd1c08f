/*
 * Two server-to-client messages for live score rooms, each naming its event through GetEvent.
 * Their type field takes the TYPE_PVP or TYPE_MEGA constant to tell PvP rooms from mega rooms.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Mp.Pvp
{
    using com.ootii.Messages;
    using OSNet;

    //Leave live score room
    public class SCLiveScoreLeave : SCMessage
    {
        public const int TYPE_PVP = 0;
        public const int TYPE_MEGA = 1;

        public int type;
        public override string GetEvent()
        {
            return "live_score_leave";
        }

        /// <summary>
        /// Nothing is dispatched on arrival; the message only carries its type.
        /// </summary>
        public override void OnData()
        {
        }
    }

    //List room post
    public class SCLiveScoreList : SCMessage
    {
        public const int TYPE_PVP = 0;
        public const int TYPE_MEGA = 1;

        public int type;
        public List<RoomInfo> rooms;
        public override string GetEvent()
        {
            return "live_score_list";
        }

        public override void OnData()
        {
            // Broadcasts itself as the payload with zero delay, filtered by the LoadListRoom event
            // name, so listeners get the room list and type.
            MessageDispatcher.SendMessage(this, "list", EventName.LiveScore.LoadListRoom.ToString(), this, 0);
        }
    }
}
