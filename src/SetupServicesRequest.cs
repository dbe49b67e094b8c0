using System;
using Velrato.Core.Interfaces;

namespace Velrato.Services.Interfaces 
{
	// Setup
	[Serializable]
	public class SetupServicesRequest : IRequest
	{
	}
}
