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
		HasSessionId,
		NoSessionId,
		HasTracking,
		HasNoTracking,
		/// <summary>
		/// Condition for GET http method.
		/// </summary>
		HttpGet,
		/// <summary>
		/// Condition for POST http method.
		/// </summary>
		HttpPost,
		/// <summary>
		/// Condition for PUT http method.
		/// </summary>
		HttpPut,
		/// <summary>
		/// Condition for DELETE http method.
		/// </summary>
		HttpDelete,
		/// <summary>
		/// Condition for OPTIONS http method.
		/// </summary>
		HttpOptions,
		/// <summary>
		/// Condition for TRACE http method.
		/// </summary>
		HttpTrace,
		/// <summary>
		/// Condition for PATCH http method.
		/// </summary>
		HttpPatch,
	}
}
