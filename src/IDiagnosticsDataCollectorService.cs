/*
 * Declares a collector that returns diagnostics entries grouped under string keys over time.
 */
using System.Collections.Generic;

namespace Velrato.Services.Interfaces
{
	public interface IDiagnosticsDataCollectorService
	{
		KeyValuePair<string, List<ExtendedServiceStatisticEntry>>[] GetCollectedDiagnosticsDataOverTime();
	}
}
