/*
 * Hooks into map import and turns point entities whose classname is LocationTransitionPoint into
 * LocationTransitionPoint components, copying two integer map properties into location IDs. World
 * spawn and brush entities pass through untouched.
 */
using Code.Game.TestingLevel;
using Reflex.Attributes;
using TinyGoose.Tremble;
using UnityEngine;

namespace Code.Game.OfficeGame.Location
{
    public class LocationSegmentPreProcessor : MapProcessorBase
    {
        public override void ProcessWorldSpawnProperties(MapBsp mapBsp, BspEntity entity, GameObject rootGameObject)
        {
        }
        
        public override void ProcessPointEntity(MapBsp mapBsp, BspEntity entity, GameObject point)
        {
            // Every other point entity keeps whatever the default import produced.
            if (entity.properties.Get("classname") != "LocationTransitionPoint")
                return;
            
            var locationTransitionPoint = point.AddComponent<LocationTransitionPoint>();
            // The generic PointEntity component is removed immediately, not at frame end, so the
            // object carries only the typed component.
            Object.DestroyImmediate(point.GetComponent<PointEntity>());
            point.name = "LocationTransitionPoint";

            // The integers are cast directly: 2 becomes TestOffice, and a number with no matching
            // member is kept as is.
            locationTransitionPoint.locationID = (LocationIDs)entity.properties.GetInteger("LocationID");
            locationTransitionPoint.selfLocationID = (LocationIDs)entity.properties.GetInteger("SelfLocationID");
        }

        public override void ProcessBrushEntity(MapBsp mapBsp, BspEntity entity, GameObject brush)
        {
        }
    }
}
