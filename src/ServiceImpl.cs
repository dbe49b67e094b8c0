/*
 * Declares setup and shutdown hooks for services, and a property attribute that marks a requested
 * dependency and can flag it optional.
 */
using System;

namespace Velrato.Services.Interfaces
{
	public interface IServiceImpl : IService
	{
		void DoSetup();
		void DoShutdown();
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class ServiceRequest : Attribute
	{
		private bool m_isOptional;
		public bool IsOptional { 
			get { return m_isOptional; }
			set { m_isOptional = value; }
		}
	}
}
