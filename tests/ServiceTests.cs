/*
 * Exercises Service through small subclasses. StatsService fills statistics in its hook. Consumer
 * and its base declare required, optional, duplicate and private inherited requests. The tests
 * check the statistics snapshot and its entry order, and that referenced services are listed once
 * each. They also check that setup fails only for a null required request, and that setup and
 * shutdown each write one trace line.
 */
using System.Diagnostics;
using Velrato.Utils.Interfaces;
using Xunit;

namespace Velrato.Services.Interfaces.Tests
{
	public class StatsService : Service
	{
		public string NameSeenByHook;

		protected override ServiceStatistics OnCollectStatisticData(ServiceStatistics statisticData)
		{
			// Records the name so the test can show that the friendly name is set before the hook
			// runs.
			NameSeenByHook = statisticData.FriendlyServiceName;
			statisticData.AddEntry("load", 0.5);
			// The test expects IsNumericEntry false here despite the int value, while the
			// double-valued "load" entry is true.
			statisticData.AddEntry(new ServiceStatisticEntry { Key = "count", CollectedValue = 3 });
			statisticData.AddEntry("state", "up");
			return statisticData;
		}
	}

	public class BaseWithPrivateRequest : Service
	{
		/// <summary>
		/// Private and declared on the base class, so it is found only because the flattener walks
		/// base types with NonPublic.
		/// </summary>
		[ServiceRequest(IsOptional = true)]
		private StatsService Hidden { get; set; }

		public void SetHidden(StatsService service) { Hidden = service; }
	}

	public class Consumer : BaseWithPrivateRequest
	{
		[ServiceRequest]
		public StatsService First { get; set; }

		[ServiceRequest]
		public StatsService Same { get; set; }

		[ServiceRequest(IsOptional = true)]
		public Service Optional { get; set; }
	}

	public class ServiceTests
	{
		private static readonly IObjectHierarchyFlattenerService Flattener = new ObjectHierarchyFlattenerService();

		private static Consumer NewConsumer(StatsService first)
		{
			// First and Same share one instance to check that it is listed once.
			return new Consumer { ObjectHierarchyFlattenerService = Flattener, First = first, Same = first };
		}

		[Fact]
		public void SnapshotHoldsTheHookEntriesInOrder()
		{
			var service = new StatsService { ObjectHierarchyFlattenerService = Flattener, FriendlyName = "stats" };

			var statistics = service.CollectAndGetServiceStatistics();

			Assert.Equal("stats", service.NameSeenByHook);
			Assert.Equal("stats", statistics.FriendlyServiceName);
			Assert.Equal("StatsService", statistics.ServiceName);
			Assert.Same(service, statistics.UnderlyingService);
			var entries = statistics.ServiceStatisticEntries;
			Assert.Equal(new[] { "load", "count", "state" }, entries.Select(e => e.Key));
			Assert.Equal(new object[] { 0.5, 3, "up" }, entries.Select(e => e.CollectedValue));
			Assert.Equal(new[] { true, false, false }, entries.Select(e => e.IsNumericEntry));
		}

		[Fact]
		public void ReferencedServicesListsEachRequestedServiceOnce()
		{
			var first = new StatsService();
			var hidden = new StatsService();
			var consumer = NewConsumer(first);
			consumer.SetHidden(hidden);

			var referenced = consumer.CollectAndGetServiceStatistics().ReferencedServices;

			// The derived-class request comes before the base-class one, matching the flattener's
			// walk from a type up to its bases; the null Optional is left out.
			Assert.Equal(new IServiceImpl[] { first, hidden }, referenced);
		}

		[Fact]
		public void SetupFailsOnlyForAMissingRequiredService()
		{
			NewConsumer(new StatsService()).DoSetup();

			// Passing null leaves both required requests unset.
			var ex = Assert.Throws<ArgumentNullException>(() => NewConsumer(null).DoSetup());

			Assert.Contains("service not found:" + typeof(StatsService), ex.Message);
		}

		[Fact]
		public void SetupAndShutdownWriteDebugLines()
		{
			var writer = new StringWriter();
			var listener = new TextWriterTraceListener(writer);
			var service = new StatsService { ObjectHierarchyFlattenerService = Flattener };
			// Trace.Listeners is global, so the listener is removed in finally to keep it out of
			// other tests.
			Trace.Listeners.Add(listener);
			try
			{
				service.DoSetup();
				service.DoShutdown();
			}
			finally
			{
				Trace.Listeners.Remove(listener);
			}

			listener.Flush();
			// Expects exactly two lines, each a prefix followed by the service's ToString.
			Assert.Equal("Setup:" + service + Environment.NewLine + "Shutdown:" + service + Environment.NewLine, writer.ToString());
		}
	}
}
