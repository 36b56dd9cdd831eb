// Stand-in for Xamarin.Essentials (the device side): the served package's netstandard build throws
// for everything the app uses, because that part belongs to the phone. Only the members the app calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Xamarin.Essentials
{
    public class Location
    {
        public Location(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Altitude { get; set; }
        public double? Accuracy { get; set; }
        public double? Speed { get; set; }
        public DateTimeOffset Timestamp { get; set; } = DateTimeOffset.UtcNow;
        public bool IsFromMockProvider { get; set; }
    }

    /// <summary>Key/value pairs kept in a file in the app's data folder.</summary>
    public static class SecureStorage
    {
        static readonly object locker = new object();
        /// <summary>
        /// Kept as indented JSON in a file under the Personal folder, while Xamarin.Essentials
        /// keeps values in the platform keystore or keychain.
        /// </summary>
        static string Arquivo => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), "securestorage.json");

        static Dictionary<string, string> Ler() =>
            File.Exists(Arquivo) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(Arquivo)) ?? new Dictionary<string, string>() : new Dictionary<string, string>();

        static void Gravar(Dictionary<string, string> valores)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Arquivo));
            File.WriteAllText(Arquivo, JsonConvert.SerializeObject(valores, Formatting.Indented));
        }

        public static Task<string> GetAsync(string key)
        {
            lock (locker)
                return Task.FromResult(Ler().TryGetValue(key, out var v) ? v : null);
        }

        public static Task SetAsync(string key, string value)
        {
            lock (locker)
            {
                var valores = Ler();
                valores[key] = value;
                Gravar(valores);
            }
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            lock (locker)
            {
                var valores = Ler();
                var removido = valores.Remove(key);
                Gravar(valores);
                return removido;
            }
        }
    }

    public enum DeviceType { Unknown, Physical, Virtual }

    public readonly struct DevicePlatform
    {
        readonly string nome;
        DevicePlatform(string nome) { this.nome = nome; }
        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public override string ToString() => nome ?? string.Empty;
    }

    public readonly struct DeviceIdiom
    {
        readonly string nome;
        DeviceIdiom(string nome) { this.nome = nome; }
        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");
        public override string ToString() => nome ?? string.Empty;
    }

    /// <summary>This machine, seen as the phone.</summary>
    public static class DeviceInfo
    {
        /// <summary>
        /// These are fixed or read from this machine, while Xamarin.Essentials reads them from the
        /// phone.
        /// </summary>
        public static string Model => Environment.OSVersion.Platform.ToString();
        public static string Manufacturer => "Linux";
        public static string Name => Environment.MachineName;
        public static string VersionString => Environment.OSVersion.Version.ToString();
        public static DevicePlatform Platform => DevicePlatform.Android;
        public static DeviceIdiom Idiom => DeviceIdiom.Phone;
        public static DeviceType DeviceType => DeviceType.Virtual;
    }

    public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

    public static class Connectivity
    {
        /// <summary>Internet when this machine has a network interface up besides loopback.</summary>
        public static NetworkAccess NetworkAccess
        {
            get
            {
                // Never gives None, which Xamarin.Essentials reports when there is no connection.
                foreach (var ni in NetworkInterface.GetAllNetworkInterfaces())
                    if (ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                        return NetworkAccess.Internet;
                return NetworkAccess.Local;
            }
        }
    }

    /// <summary>Opening a link shows it on the device screen (the console).</summary>
    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            // Only prints the URI, while Xamarin.Essentials asks the platform to open it.
            Console.WriteLine($"[Launcher] {uri}");
            return Task.CompletedTask;
        }

        public static Task OpenAsync(Uri uri) => OpenAsync(uri.ToString());
    }
}
