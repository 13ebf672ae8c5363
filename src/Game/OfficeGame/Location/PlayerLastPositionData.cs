/*
 * Snapshot of the player's position, rotation and current location.
 */
using UnityEngine;

namespace Code.Game.OfficeGame.Location
{
    public struct PlayerLastPositionData
    {
        public Vector3 Position;
        public Quaternion Rotation;
        public LocationIDs LocationID;
    }
}
