/*
 * Logger writes through Trace to all listeners; Check throws ArgumentNullException, with parameter
 * name "value", for null.
 */
using System;
using System.Diagnostics;

namespace Velrato.Diagnostics.Interfaces
{
	public static class Logger
	{
		public static void WriteDebug(string message)
		{
			Trace.WriteLine(message);
		}
	}

	public static class Check
	{
		public static void ArgumentNotNull(object value, string message)
		{
			if (value == null)
			{
				throw new ArgumentNullException(nameof(value), message);
			}
		}
	}
}
