// A short caller: sets up two services, prints their statistics, shows the setup check, shuts them down.
using System.Diagnostics;
using Velrato.Services.Interfaces;
using Velrato.Utils.Interfaces;

Trace.Listeners.Add(new ConsoleTraceListener());
var flattener = new ObjectHierarchyFlattenerService();

var clock = new ClockService { ObjectHierarchyFlattenerService = flattener, FriendlyName = "Clock" };
// Report's Clock property carries [ServiceRequest] and gets the clock instance here, so Report's
// statistics list the clock as a referenced service.
var report = new ReportService { ObjectHierarchyFlattenerService = flattener, FriendlyName = "Report", Clock = clock };
// The array order sets the order of setup, statistics printing and shutdown.
Service[] services = { clock, report };

foreach (var service in services)
{
	service.DoSetup();
}

foreach (var service in services)
{
	var statistics = service.CollectAndGetServiceStatistics();
	Console.WriteLine(statistics.FriendlyServiceName + " (" + statistics.ServiceName + ")");
	foreach (var entry in statistics.ServiceStatisticEntries)
	{
		Console.WriteLine("  " + entry.Key + " = " + entry.CollectedValue + " (numeric: " + entry.IsNumericEntry + ")");
	}
}

foreach (var referenced in report.CollectAndGetServiceStatistics().ReferencedServices)
{
	Console.WriteLine("Report references: " + referenced.FriendlyName);
}

try
{
	// This instance leaves the required Clock unset, so DoSetup is expected to throw
	// ArgumentNullException, as the tests also check.
	new ReportService { ObjectHierarchyFlattenerService = flattener }.DoSetup();
}
catch (ArgumentNullException ex)
{
	Console.WriteLine("Setup check: " + ex.Message);
}

foreach (var service in services)
{
	service.DoShutdown();
}

class ClockService : Service
{
	protected override ServiceStatistics OnCollectStatisticData(ServiceStatistics statisticData)
	{
		// TickCount64 counts milliseconds since the system started, so 1500 becomes 1.5 seconds;
		// the cast to double keeps the fraction.
		statisticData.AddEntry("uptimeSeconds", (double)Environment.TickCount64 / 1000);
		statisticData.AddEntry("processorCount", Environment.ProcessorCount);
		statisticData.AddEntry("timeZone", TimeZoneInfo.Local.Id);
		return statisticData;
	}
}

class ReportService : Service
{
	[ServiceRequest]
	public ClockService Clock { get; set; }

	/// <summary>
	/// Archive is left unset, and because it is optional that does not make setup fail.
	/// </summary>
	[ServiceRequest(IsOptional = true)]
	public Service Archive { get; set; }
}
