// Stand-in for the analytics tracker of Spyriadis.net, which is not served here: the program only
// creates it with its tracking id, and it sends nothing.
namespace Spyriadis.net
{
    public class GoogleTracker
    {
        public string TrackingId { get; private set; }

        public GoogleTracker(string trackingId)
        {
            TrackingId = trackingId;
        }
    }
}
