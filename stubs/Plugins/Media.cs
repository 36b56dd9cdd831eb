// Stand-in for Xam.Plugin.Media (not available here): CrossMedia.Current, the device camera. This
// device has a rear camera; taking a photo writes a small blank (white 8x8) image to
// <Personal>/<Directory>/<Name> (PNG when Name ends in .png, JPEG otherwise; an existing file of
// that name is replaced), prints it on the device screen and returns it as a MediaFile.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum CameraDevice
    {
        Rear,
        Front
    }

    public enum PhotoSize
    {
        Full,
        MaxWidthHeight
    }

    public class StoreCameraMediaOptions
    {
        public CameraDevice DefaultCamera { get; set; }

        public bool? AllowCropping { get; set; }

        public bool SaveToAlbum { get; set; }

        public string Directory { get; set; }

        public string Name { get; set; }

        public int? MaxWidthHeight { get; set; }

        public PhotoSize PhotoSize { get; set; }
    }

    public class MediaFile : IDisposable
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public void Dispose()
        {
        }
    }

    public interface IMedia
    {
        Task<bool> Initialize();

        bool IsCameraAvailable { get; }

        bool IsTakePhotoSupported { get; }

        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new BlankCamera();
    }

    internal class BlankCamera : IMedia
    {
        // Baseline greyscale JPEG, 8x8 white: JFIF header, a quantisation table of ones, one DC
        // Huffman code (category 10) and one AC code (end of block), then the single block.
        private static readonly byte[] Jpeg = Concat(
            new byte[] { 0xFF, 0xD8 },
            new byte[] { 0xFF, 0xE0, 0x00, 0x10, 0x4A, 0x46, 0x49, 0x46, 0x00, 0x01, 0x01, 0x00, 0x00, 0x01, 0x00, 0x01, 0x00, 0x00 },
            new byte[] { 0xFF, 0xDB, 0x00, 0x43, 0x00 }, Repeat(0x01, 64),
            new byte[] { 0xFF, 0xC0, 0x00, 0x0B, 0x08, 0x00, 0x08, 0x00, 0x08, 0x01, 0x01, 0x11, 0x00 },
            new byte[] { 0xFF, 0xC4, 0x00, 0x14, 0x00, 0x01 }, Repeat(0x00, 15), new byte[] { 0x0A },
            new byte[] { 0xFF, 0xC4, 0x00, 0x14, 0x10, 0x01 }, Repeat(0x00, 15), new byte[] { 0x00 },
            new byte[] { 0xFF, 0xDA, 0x00, 0x08, 0x01, 0x01, 0x00, 0x00, 0x3F, 0x00 },
            new byte[] { 0x7F, 0x0F },
            new byte[] { 0xFF, 0xD9 });

        // PNG, 8x8 white, 8-bit greyscale: signature, IHDR, IDAT (zlib), IEND.
        private static readonly byte[] Png =
        {
            0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A,
            0x00, 0x00, 0x00, 0x0D, 0x49, 0x48, 0x44, 0x52, 0x00, 0x00, 0x00, 0x08, 0x00, 0x00, 0x00, 0x08,
            0x08, 0x00, 0x00, 0x00, 0x00, 0xE1, 0x64, 0xE1, 0x57,
            0x00, 0x00, 0x00, 0x0E, 0x49, 0x44, 0x41, 0x54, 0x78, 0xDA, 0x63, 0xF8, 0x0F, 0x05, 0x0C, 0x94,
            0x31, 0x00, 0xF7, 0xC0, 0x3F, 0xC1, 0xAF, 0x5C, 0x0F, 0xCD,
            0x00, 0x00, 0x00, 0x00, 0x49, 0x45, 0x4E, 0x44, 0xAE, 0x42, 0x60, 0x82
        };

        public bool IsCameraAvailable => true;

        public bool IsTakePhotoSupported => true;

        public Task<bool> Initialize() => Task.FromResult(true);

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            var name = string.IsNullOrEmpty(options.Name) ? $"IMG_{DateTime.Now:yyyyMMdd_HHmmss}.jpg" : options.Name;
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), options.Directory ?? "");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, name);
            var isPng = name.EndsWith(".png", StringComparison.OrdinalIgnoreCase);
            File.WriteAllBytes(path, isPng ? Png : Jpeg);
            Console.WriteLine($"[camera] photo taken: {path}");
            return Task.FromResult(new MediaFile(path));
        }

        private static byte[] Repeat(byte value, int count)
        {
            var bytes = new byte[count];
            for (var i = 0; i < count; i++)
                bytes[i] = value;
            return bytes;
        }

        private static byte[] Concat(params byte[][] parts)
        {
            var result = new MemoryStream();
            foreach (var part in parts)
                result.Write(part, 0, part.Length);
            return result.ToArray();
        }
    }
}
