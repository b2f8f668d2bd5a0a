using System;
using System.Runtime.Serialization;

namespace ThrottlingSuite.Core
{
	/// <summary>
	/// Condition a request must meet, besides its path, for a scope item to match it.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ScopeItemCondition
	{
		/// <summary>
		/// Condition type; None unless set.
		/// </summary>
		[DataMember(Name = "type")]
		public ScopeItemConditionType Type { get; set; }
	}
}
