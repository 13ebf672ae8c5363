/*
 * Marks a map brush as a trigger volume through the BrushEntity attribute; its import callback is
 * empty, so nothing is copied from the map entity.
 */
using TinyGoose.Tremble;
using UnityEngine;

namespace Code.Game.OfficeGame.Location
{
    [BrushEntity(
        null,
        null,
        BrushType.Trigger)]
    public class LocationCameraTrigger : MonoBehaviour, IOnImportFromMapEntity
    {
        public void OnImportFromMapEntity(MapBsp mapBsp, BspEntity entity)
        {
        }
    }
}
