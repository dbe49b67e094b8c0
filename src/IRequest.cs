/*
 * Declares an empty marker interface.
 */
namespace Velrato.Core.Interfaces
{
	public interface IRequest
	{
	}
}
