/*
 * Contract for reading one image of a vehicle, chosen by vehicle id, order and size version, as
 * raw bytes, as TransportImage metadata, or as a size string.
 */
using Zalrador.Core.Services.Images;
using ZalraDor.Utility.Const;
using ZalraDor.Utility.model;

namespace ZalraDor.Utility.service
{
	public interface ITwinImageService
	{
		byte[] VehicleImage(long vehicleid, int order, ImageSizeVersions sizeVersion, VehiclesType? vehiclesType = null);

		TransportImage VehicleImageInfo(long vehicleid, int order, ImageSizeVersions sizeVersion, VehiclesType? vehiclesType = null);

		string VehicleImageSizeAsString(long vehicleid, int order, ImageSizeVersions sizeVersion, VehiclesType? vehiclesType = null);
	}
}
