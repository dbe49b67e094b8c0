/*
 * Holds one service's collected statistics: key/value entries stamped with the local time of
 * construction, plus a reflective view of the services it references. ReferencedServices asks the
 * flattener for the properties of the service's runtime type and reads those marked with
 * ServiceRequest. It throws if the flattener passed to the constructor is null.
 * ExtendedServiceStatisticEntry pairs one entry with the statistics it came from.
 */
using System;
using System.Collections.Generic;
using Velrato.Utils.Interfaces;

namespace Velrato.Services.Interfaces
{
	public class ExtendedServiceStatisticEntry
	{
		private ServiceStatistics m_statistics;
		public ServiceStatistics ServiceStatistics { 
			get { return m_statistics; }
			set { m_statistics = value; }
		}

		private ServiceStatisticEntry m_statisticEntry;
		public ServiceStatisticEntry ServiceStatisticEntry { 
			get { return m_statisticEntry; }
			set { m_statisticEntry = value; }
		}
	}

	public class ServiceStatistics
	{
		private IObjectHierarchyFlattenerService m_objectHierarchyFlattenerService;
		private IObjectHierarchyFlattenerService ObjectHierarchyFlattenerService { 
			get { return m_objectHierarchyFlattenerService; }
			set { m_objectHierarchyFlattenerService = value; }
		}

		private IMonitorableService m_underlyingService;
		public IMonitorableService UnderlyingService { 
			get { return m_underlyingService; }
			private set { m_underlyingService = value; }
		}

		private string m_friendlyServiceName;
		public string FriendlyServiceName { 
			get { return m_friendlyServiceName; }
			set { m_friendlyServiceName = value; }
		}

		private DateTime m_collectedDate;
		public DateTime CollectedDate { 
			get { return m_collectedDate; }
			private set { m_collectedDate = value; }
		}

		/// <summary>
		/// Reads the runtime type name, so it throws if UnderlyingService is null.
		/// </summary>
		public string ServiceName { 
			get { return UnderlyingService.GetType().Name; }
		}

		private readonly List<ServiceStatisticEntry> m_statisticEntries = new List<ServiceStatisticEntry>();
		/// <summary>
		/// Returns a copy, so callers can't change the stored entries through it, and each read
		/// allocates a new array.
		/// </summary>
		public ServiceStatisticEntry[] ServiceStatisticEntries { 
			get
			{
				return m_statisticEntries.ToArray();
			}
		}

		public IServiceImpl[] ReferencedServices { 
			get
			{
				List<IServiceImpl> services = new List<IServiceImpl>();

				var allProperties = ObjectHierarchyFlattenerService.GetAllProperties(UnderlyingService.GetType());
				foreach (var property in allProperties)
				{
					foreach (Attribute attribute in property.GetCustomAttributes(true))
					{
						if (attribute is ServiceRequest)
						{
							var referencedService = property.GetValue(UnderlyingService, null) as IServiceImpl;
							// Skips property values that are null or not IServiceImpl, and uses
							// Contains so one service held by two properties is listed once.
							if (referencedService != null && !services.Contains(referencedService))
							{
								services.Add(referencedService);
							}
						}
					}
				}
				
				return services.ToArray();
			}
		}

		public ServiceStatistics(IMonitorableService service, IObjectHierarchyFlattenerService flattener)
		{
			this.UnderlyingService = service;
			// DateTime.Now gives local time, taken once here; later AddEntry calls do not update
			// it.
			this.CollectedDate = DateTime.Now;
			this.ObjectHierarchyFlattenerService = flattener;
		}

		public ServiceStatistics(IMonitorableService service, IList<ServiceStatisticEntry> entries, IObjectHierarchyFlattenerService flattener) : this(service, flattener)
		{
			this.m_statisticEntries.AddRange(entries);
		}

		public void AddEntry(ServiceStatisticEntry entry)
		{
			m_statisticEntries.Add(entry);
		}

		public void AddEntry(string key, object value)
		{
			m_statisticEntries.Add(new ServiceStatisticEntry { CollectedValue = value, Key = key });
		}
	}
}
