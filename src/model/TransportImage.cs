/*
 * Presents either a vehicle image record or a motorcycle image record through one set of read-only
 * accessors, so callers read image id, vehicle id, order, timestamp and MIME type without knowing
 * which kind they hold. Each accessor prefers the vehicle record and falls back to the motorcycle
 * one.
 */
using Zalrador.Core.Services.Images;
using ZalraDor.Utility.Const;
using System;

namespace ZalraDor.Utility.model
{
	public class TransportImage
	{
		public VehicleImageDTO _vehicle = null;
		public MotorCycleImageDTO _motorCycle = null;
		public VehiclesType VehiclesType = VehiclesType.Auto;

		/// <summary>
		/// Either argument may be null, but the accessors then read the other one, so at least one
		/// must be supplied.
		/// </summary>
		public TransportImage(VehicleImageDTO vehicle, MotorCycleImageDTO motorCycle)
		{
			this._vehicle = vehicle;
			this._motorCycle = motorCycle;
		}

		public TransportImage(VehicleImageDTO vehicle) : this(vehicle, null) { }

		public TransportImage(MotorCycleImageDTO motorCycle) : this(null, motorCycle) { }

		public string IDImage
		{
			get
			{
				if (_vehicle != null)
				{
					return _vehicle.IDImage.ToString();
				}
				return _motorCycle.IDImage.ToString();
			}
		}

		public long IDVehicle
		{
			get
			{
				if (_vehicle != null)
				{
					return _vehicle.IDVehicle;
				}
				return _motorCycle.IDVehicle;
			}
		}

		public int ImageOrder
		{
			get
			{
				if (_vehicle != null)
				{
					return _vehicle.ImageOrder;
				}
				return _motorCycle.ImageOrder;
			}
		}

		public DateTime LastUpdate
		{
			get
			{
				if (_vehicle != null)
				{
					return _vehicle.LastUpdate;
				}
				return _motorCycle.LastUpdate;
			}
		}

		public string MimeType
		{
			get
			{
				if (_vehicle != null)
				{
					return _vehicle.MimeType;
				}
				return _motorCycle.MimeType;
			}
		}
	}
}
