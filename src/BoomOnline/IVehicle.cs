/*
 * Marker interface that declares no members for implementers.
 */
namespace BoomOnline
{
	public interface IVehicle
	{
	}
}
