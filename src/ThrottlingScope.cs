using System;
using System.Runtime.Serialization;

namespace ThrottlingSuite.Core
{
	/// <summary>
	/// Throttling scope: the request paths a throttling instance covers.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ThrottlingScope : ThrottlingScopeBase
	{
	}
}
