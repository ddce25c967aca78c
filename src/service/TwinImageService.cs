/*
 * Routes image requests to one of two injected image stores according to an optional vehicle type,
 * and returns the chosen store's answer unchanged. Moto requests go to the motorcycle store. All
 * other requests go to the car store, including a null type and any value the switch does not
 * list. Each of the three methods repeats the same dispatch and passes id, order and size through
 * as given. The info variant also wraps the store's result in a TransportImage.
 */
using Zalrador.Core.Services.Images;

using ZalraDor.Utility.model;

namespace ZalraDor.Utility.service
{
  public class TwinImageService : ITwinImageService
  {
    private IVehicleImageService _vehicleImageService;
    private IMotorCycleImageService _motorCycleImageService;

    /// <summary>
    /// Both stores are kept for the life of the instance, and every call is answered by one of
    /// them.
    /// </summary>
    public TwinImageService(IVehicleImageService vehicleImageService, IMotorCycleImageService motorCycleImageService)
    {
      _vehicleImageService = vehicleImageService;
      _motorCycleImageService = motorCycleImageService;
    }

    public byte[] VehicleImage(long vehicleid, int order, ImageSizeVersions sizeVersion, Const.VehiclesType? vehiclesType = null)
    {
      if (vehiclesType != null)
      {
        switch (vehiclesType)
        {
          // Auto and Vic share the car store; only Moto uses the motorcycle store.
          case Const.VehiclesType.Auto:
          case Const.VehiclesType.Vic:
            return _vehicleImageService.VehicleImage(vehicleid, order, sizeVersion);
          case Const.VehiclesType.Moto:
            return _motorCycleImageService.VehicleImage(vehicleid, order, sizeVersion);
        }
      }
      // Reached both when no type is given and when the type matches no case, so an unlisted type
      // quietly falls back to the car store instead of failing.
      return _vehicleImageService.VehicleImage(vehicleid, order, sizeVersion);
    }

    public TransportImage VehicleImageInfo(long vehicleid, int order, ImageSizeVersions sizeVersion, Const.VehiclesType? vehiclesType = null)
    {
      if (vehiclesType != null)
      {
        switch (vehiclesType)
        {
          case Const.VehiclesType.Auto:
          case Const.VehiclesType.Vic:
            // Each branch wraps the store's own info object in a new TransportImage, so callers
            // get the same wrapper type whichever store answered.
            return new TransportImage(_vehicleImageService.VehicleImageInfo(vehicleid, order, sizeVersion));
          case Const.VehiclesType.Moto:
            return new TransportImage(_motorCycleImageService.VehicleImageInfo(vehicleid, order, sizeVersion));
        }
      }
      return new TransportImage(_vehicleImageService.VehicleImageInfo(vehicleid, order, sizeVersion));
    }

    public string VehicleImageSizeAsString(long vehicleid, int order, ImageSizeVersions sizeVersion, Const.VehiclesType? vehiclesType = null)
    {
      if (vehiclesType != null)
      {
        switch (vehiclesType)
        {
          case Const.VehiclesType.Auto:
          case Const.VehiclesType.Vic:
            return _vehicleImageService.VehicleImageSizeAsString(vehicleid, order, sizeVersion);
          case Const.VehiclesType.Moto:
            return _motorCycleImageService.VehicleImageSizeAsString(vehicleid, order, sizeVersion);
        }
      }
      return _vehicleImageService.VehicleImageSizeAsString(vehicleid, order, sizeVersion);
    }
  }
}
