/*
 * Map worldspawn root for one location, holding its ID plus lists of transition points and segment
 * triggers.
 */
using System.Collections.Generic;
using TinyGoose.Tremble;

namespace Code.Game.OfficeGame.Location
{
    public class LocationSegment : Worldspawn
    {
        public LocationIDs locationID;
        public List<LocationTransitionPoint> transitionPoints;
        public List<LocationSegmentTrigger> triggers;
    }
}
