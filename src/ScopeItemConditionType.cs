using System;

namespace ThrottlingSuite.Core
{
	/// <summary>
	/// Scope item match condition type.
	/// </summary>
	[Serializable]
	[Flags]
	public enum ScopeItemConditionType
	{
		/// <summary>
		/// None is the value used when the "condition" attribute is absent or cannot be parsed.
		/// Names are matched ignoring case, so "httpget" selects HttpGet.
		/// </summary>
		None,
		HasSessionId = 1,
		NoSessionId = 2,
		HasTracking = 4,
		HasNoTracking = 8,
		/// <summary>
		/// Condition for GET http method.
		/// </summary>
		HttpGet = 16,
		/// <summary>
		/// Condition for POST http method.
		/// </summary>
		HttpPost = 32,
		/// <summary>
		/// Condition for PUT http method.
		/// </summary>
		HttpPut = 64,
		/// <summary>
		/// Condition for DELETE http method.
		/// </summary>
		HttpDelete = 128,
		/// <summary>
		/// Condition for OPTIONS http method.
		/// </summary>
		HttpOptions = 256,
		/// <summary>
		/// Condition for TRACE http method.
		/// </summary>
		HttpTrace = 512,
		/// <summary>
		/// Condition for PATCH http method.
		/// </summary>
		HttpPatch = 1024,
	}
}
