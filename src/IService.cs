/*
 * Declares the settable name and flattener every service exposes.
 */
using Velrato.Utils.Interfaces;

namespace Velrato.Services.Interfaces
{
	public interface IService
	{
		string FriendlyName { get; set; }

		IObjectHierarchyFlattenerService ObjectHierarchyFlattenerService { get; set; }
	}
}
