// Stand-in for Zalrador.Core, which this repository does not hold: image sizes, image records and
// the car and motorcycle image stores, kept in memory.
using System;
using System.Collections.Generic;

namespace Zalrador.Core.Services.Images
{
    public enum ImageSizeVersions
    {
        Small,
        Medium,
        Large
    }

    public static class ImageSizes
    {
        private static readonly string[] Boxes = { "320x240", "640x480", "1024x768" };

        /// <summary>
        /// The nominal pixel box of a size version, as "width x height".
        /// </summary>
        public static string Box(ImageSizeVersions version)
        {
            return Boxes[(int)version];
        }
    }

    public abstract class ImageDTO
    {
        public long IDImage { get; set; }
        public long IDVehicle { get; set; }
        public int ImageOrder { get; set; }
        public DateTime LastUpdate { get; set; }
        public string MimeType { get; set; }
    }

    public class VehicleImageDTO : ImageDTO
    {
    }

    public class MotorCycleImageDTO : ImageDTO
    {
    }

    public interface IVehicleImageService
    {
        byte[] VehicleImage(long vehicleid, int order, ImageSizeVersions sizeVersion);

        VehicleImageDTO VehicleImageInfo(long vehicleid, int order, ImageSizeVersions sizeVersion);

        string VehicleImageSizeAsString(long vehicleid, int order, ImageSizeVersions sizeVersion);
    }

    public interface IMotorCycleImageService
    {
        byte[] VehicleImage(long vehicleid, int order, ImageSizeVersions sizeVersion);

        MotorCycleImageDTO VehicleImageInfo(long vehicleid, int order, ImageSizeVersions sizeVersion);

        string VehicleImageSizeAsString(long vehicleid, int order, ImageSizeVersions sizeVersion);
    }

    /// <summary>
    /// Images keyed by vehicle id and image order; every size version serves the stored bytes.
    /// </summary>
    public abstract class InMemoryImageStore<T> where T : ImageDTO
    {
        private readonly Dictionary<(long, int), (T Info, byte[] Data)> _images = new Dictionary<(long, int), (T, byte[])>();

        public void Add(T info, byte[] data)
        {
            _images[(info.IDVehicle, info.ImageOrder)] = (info, data);
        }

        public byte[] VehicleImage(long vehicleid, int order, ImageSizeVersions sizeVersion)
        {
            return _images.TryGetValue((vehicleid, order), out var image) ? image.Data : null;
        }

        public T VehicleImageInfo(long vehicleid, int order, ImageSizeVersions sizeVersion)
        {
            return _images.TryGetValue((vehicleid, order), out var image) ? image.Info : null;
        }

        public string VehicleImageSizeAsString(long vehicleid, int order, ImageSizeVersions sizeVersion)
        {
            return _images.ContainsKey((vehicleid, order)) ? ImageSizes.Box(sizeVersion) : null;
        }
    }

    public class InMemoryVehicleImageService : InMemoryImageStore<VehicleImageDTO>, IVehicleImageService
    {
    }

    public class InMemoryMotorCycleImageService : InMemoryImageStore<MotorCycleImageDTO>, IMotorCycleImageService
    {
    }
}
