/*
 * Shared holder for one LocationPrepare instance, which callers set and read through the Prepare
 * property.
 */
using UnityEngine;

namespace com.think.location
{
    public class LocationPrepareController
    {
        private LocationPrepareController()
        {
        }

        public static readonly LocationPrepareController Instance = new LocationPrepareController();

        public LocationPrepare Prepare { set; get; }
    }
}
