/*
 * Two enumerations naming vehicle kinds and vehicle usage conditions.
 */
namespace ZalraDor.Utility.Const
{
	public enum VehiclesType
	{
		Auto,
		Vic,
		Moto
	}

	public enum VehiclesUsage
	{
		All,
		New,
		Used,
		Km0
	}
}
