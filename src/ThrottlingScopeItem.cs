using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace ThrottlingSuite.Core
{
	/// <summary>
	/// One path, or path pattern, that a scope includes or excludes.
	/// </summary>
	[Serializable]
	[DataContract]
	public class ThrottlingScopeItem
	{
		/// <summary>
		/// Set when read back: the options of PathRegex, null for an item without one.
		/// </summary>
		private RegexOptions? pathRegexOptions;

		/// <summary>
		/// Creates the item with a condition of type None.
		/// </summary>
		public ThrottlingScopeItem()
		{
			Condition = new ScopeItemCondition();
		}

		/// <summary>
		/// True to include the path in the scope, false to exclude it.
		/// </summary>
		[DataMember(Name = "include")]
		public bool Include { get; set; }

		/// <summary>
		/// The path, or the pattern of PathRegex.
		/// </summary>
		[DataMember(Name = "path")]
		public string Path { get; set; }

		/// <summary>
		/// The path pattern, or null. Not a data member: it is rebuilt from Path and its options when read back.
		/// </summary>
		public Regex PathRegex { get; set; }

		/// <summary>
		/// The condition the request must meet too.
		/// </summary>
		[DataMember(Name = "condition")]
		public ScopeItemCondition Condition { get; set; }

		/// <summary>
		/// Written in place of PathRegex, which is no data contract type; absent for an item without one.
		/// </summary>
		[DataMember(Name = "pathRegexOptions", EmitDefaultValue = false)]
		private RegexOptions? PathRegexOptions
		{
			get { return PathRegex?.Options; }
			set { pathRegexOptions = value; }
		}

		/// <summary>
		/// Rebuilds PathRegex from Path once the item is read back.
		/// </summary>
		[OnDeserialized]
		private void RebuildPathRegex(StreamingContext context)
		{
			if (pathRegexOptions != null)
			{
				PathRegex = new Regex(Path, pathRegexOptions.Value);
			}
		}
	}
}
