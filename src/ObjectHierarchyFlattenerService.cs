using System;
using System.Collections.Generic;
using System.Reflection;

namespace Velrato.Utils.Interfaces
{
	public interface IObjectHierarchyFlattenerService
	{
		PropertyInfo[] GetAllProperties(Type type);
	}

	// Lists the instance properties, public or not, declared on a type and on each of its base types.
	public class ObjectHierarchyFlattenerService : IObjectHierarchyFlattenerService
	{
		public PropertyInfo[] GetAllProperties(Type type)
		{
			List<PropertyInfo> properties = new List<PropertyInfo>();
			for (Type current = type; current != null; current = current.BaseType)
			{
				properties.AddRange(current.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			}
			return properties.ToArray();
		}
	}
}
