/*
 * Base service that builds statistics snapshots and, during setup, checks that every property
 * marked with ServiceRequest has been supplied. CollectAndGetServiceStatistics creates the
 * snapshot, stamps it with FriendlyName and passes it to an overridable hook, so subclasses only
 * add entries. DoSetup uses ObjectHierarchyFlattenerService to list the properties, so that
 * service must be set before setup runs.
 */
namespace Velrato.Services.Interfaces
{
    using Velrato.Diagnostics.Interfaces;
    using Velrato.Utils.Interfaces;
    using System;
    using System.Reflection;

    [System.Serializable]
    public class Service : IServiceImpl, IService, IMonitorableService
    {
        #region IService implementation

        public string FriendlyName { get; set; }

        [ServiceRequest]
        public IObjectHierarchyFlattenerService ObjectHierarchyFlattenerService { get; set; }

        #endregion //IService implementation

        /// <summary>
        /// Override to add custom statistics
        /// </summary>
        /// <param name="statisticData">statistic data to add to</param>
        /// <returns>same instance as statisticData</returns>
        protected virtual ServiceStatistics OnCollectStatisticData(ServiceStatistics statisticData)
        {
            return statisticData;
        }

        public ServiceStatistics CollectAndGetServiceStatistics()
        {
            // The snapshot gets this service and the flattener, and FriendlyName is set before the
            // hook runs so overrides can read it.
            var newStatisticData = new ServiceStatistics(this, this.ObjectHierarchyFlattenerService);
            newStatisticData.FriendlyServiceName = this.FriendlyName;
            return this.OnCollectStatisticData(newStatisticData);
        }

        public virtual void DoSetup()
        {
            Logger.WriteDebug("Setup:" + this.ToString());

            //iterate all properties and types for attribute ServiceRequest
            var properties = this.ObjectHierarchyFlattenerService.GetAllProperties(this.GetType());
            foreach (var property in properties)
            {
                var attributes = property.GetCustomAttributes(true);
                foreach (Attribute attribute in attributes)
                {
                    //is service request?

                    if ((attribute is ServiceRequest))
                    {
                        //fail if property is not set
                        if(!(attribute as ServiceRequest).IsOptional)
                        {
                            // A null value in a required property makes Check.ArgumentNotNull fail
                            // setup, and the message names the property type. Optional requests
                            // are skipped even when they are null.
                            Check.ArgumentNotNull(property.GetValue(this, null), "service not found:" + property.PropertyType);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The base shutdown only writes a debug log line.
        /// </summary>
        public virtual void DoShutdown()
        {
            Logger.WriteDebug("Shutdown:" + this.ToString());
        }
    }
}
