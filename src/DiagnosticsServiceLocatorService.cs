/*
 * Declares a typed lookup of registered services and a contract for services that report
 * statistics.
 */
namespace Velrato.Services.Interfaces
{
	public interface IDiagnosticsServiceLocatorService
	{
		T[] GetAllRegisteredServices<T>();
	}

	public interface IMonitorableService
	{
		ServiceStatistics CollectAndGetServiceStatistics();
	}
}
