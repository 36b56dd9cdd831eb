// Stand-in for Xam.Plugin.Geolocator (not available here): CrossGeolocator.Current. The device's
// GPS fix comes from the environment variable GPS_POSITION="lat,lon" (invariant culture, read at
// each request). Unset or empty means no fix: GetPositionAsync returns null, which is how the
// caller (EventoVisualizarPageViewModel) recognises a failed reading.
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Altitude { get; set; }

        public DateTimeOffset Timestamp { get; set; }

        public bool IsFromMockProvider { get; set; }
    }

    public interface IGeolocator
    {
        double DesiredAccuracy { get; set; }

        Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false);
    }
}

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static IGeolocator Current { get; } = new EnvironmentGeolocator();
    }

    internal class EnvironmentGeolocator : IGeolocator
    {
        public double DesiredAccuracy { get; set; } = 100;

        public Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false)
        {
            var value = Environment.GetEnvironmentVariable("GPS_POSITION");
            if (string.IsNullOrWhiteSpace(value))
                return Task.FromResult<Position>(null);
            var parts = value.Split(',');
            return Task.FromResult(new Position
            {
                Latitude = double.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
                Longitude = double.Parse(parts[1].Trim(), CultureInfo.InvariantCulture),
                Timestamp = DateTimeOffset.Now
            });
        }
    }
}
