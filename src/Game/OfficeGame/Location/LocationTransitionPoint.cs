/*
 * Point entity for a location transition; LocationSegmentPreProcessor fills locationID and
 * selfLocationID from the map's LocationID and SelfLocationID properties.
 */
using TinyGoose.Tremble;
using UnityEngine;

namespace Code.Game.OfficeGame.Location
{
    [PointEntity(
        "LocationTransitionPoint",
        "Utility",
        null,
        null,
        0.25f)]
    public class LocationTransitionPoint: MonoBehaviour
    {
        public LocationIDs locationID;

        [NoTremble]
        [Unity.VisualScripting.DoNotSerialize]
        public LocationIDs selfLocationID;
    }
}
