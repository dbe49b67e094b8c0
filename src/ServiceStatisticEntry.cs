/*
 * Holds one keyed statistic value, which counts as numeric only when that value is a boxed double.
 */
namespace Velrato.Services.Interfaces
{
    public class ServiceStatisticEntry
    {
        public bool IsNumericEntry => this.CollectedValue is double;

        public object CollectedValue { get; set; }

        public string Key { get; set; }
    }
}
