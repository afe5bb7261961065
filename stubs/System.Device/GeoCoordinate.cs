// Replacement stub for System.Device.Location.GeoCoordinate from System.Device.dll (Mono lacks it):
// only the constructor and GetDistanceTo, which ApplicationResourceManagerDevice.CompareValue uses.
// Distance is the haversine great-circle distance on a sphere of mean earth radius 6371000 m.
using System;

namespace System.Device.Location
{
    public class GeoCoordinate
    {
        const double EarthRadius = 6371000.0;

        readonly double latitude;
        readonly double longitude;

        public GeoCoordinate(double latitude, double longitude)
        {
            if (!(latitude >= -90.0 && latitude <= 90.0))
                throw new ArgumentOutOfRangeException("latitude", "Latitude must be between -90 and 90.");
            if (!(longitude >= -180.0 && longitude <= 180.0))
                throw new ArgumentOutOfRangeException("longitude", "Longitude must be between -180 and 180.");
            this.latitude = latitude;
            this.longitude = longitude;
        }

        // Distance in metres.
        public double GetDistanceTo(GeoCoordinate other)
        {
            double lat1 = latitude * Math.PI / 180.0;
            double lat2 = other.latitude * Math.PI / 180.0;
            double dLat = lat2 - lat1;
            double dLon = (other.longitude - longitude) * Math.PI / 180.0;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * EarthRadius * Math.Asin(Math.Min(1.0, Math.Sqrt(a)));
        }
    }
}
