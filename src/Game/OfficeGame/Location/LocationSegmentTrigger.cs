/*
 * Declares a trigger brush entity named LocationSegmentTrigger that holds a LocationSegment
 * reference; the import callback is empty, so segment is not filled from the map here.
 */
using TinyGoose.Tremble;
using UnityEngine;

namespace Code.Game.OfficeGame.Location
{
    [BrushEntity(
        "LocationSegmentTrigger",
        null,
        BrushType.Trigger)]
    public class LocationSegmentTrigger : MonoBehaviour, IOnImportFromMapEntity
    {
        public LocationSegment segment;

        public void OnImportFromMapEntity(MapBsp mapBsp,
            BspEntity entity)
        {
        }
    }
}
