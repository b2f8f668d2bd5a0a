/*
 * Tests for ThrottlingScope covering its three ways in: fluent Include and Exclude calls, reading
 * from XML through ThrottlingScopeInitializer.Create, and a DataContractSerializer round trip.
 * Each test inspects the resulting Items list in order. The XML tests all go through one helper
 * that parses markup and passes its root element to the initializer.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Xml;
using ThrottlingSuite.Core;
using Xunit;

namespace ThrottlingSuite.Core.Tests
{
	/// <summary>
	/// The three jobs of a scope, then the rules of reading it from XML.
	/// </summary>
	public class ThrottlingScopeTests
	{
		/// <summary>
		/// Parses the markup and passes its root element to the initializer, so each XML test can
		/// state its whole scope inline.
		/// </summary>
		private static ThrottlingScope Read(string xml)
		{
			var doc = new XmlDocument();
			doc.LoadXml(xml);
			return ThrottlingScopeInitializer.Create(doc.DocumentElement);
		}

		[Fact]
		public void IncludeAndExcludeChainInCallOrder()
		{
			var post = new ScopeItemCondition { Type = ScopeItemConditionType.HttpPost };
			var none = new ScopeItemCondition();
			var health = new Regex("^/api/health");
			var scope = new ThrottlingScope();

			// A string path leaves PathRegex null, while a Regex also stores its pattern text as
			// Path; a null condition is kept as null.
			var result = scope.Include("/api/orders", post).Exclude(health, none).Exclude("/api/admin", null);

			Assert.Same(scope, result);
			Assert.Collection(scope.Items,
				i => { Assert.True(i.Include); Assert.Equal("/api/orders", i.Path); Assert.Null(i.PathRegex); Assert.Same(post, i.Condition); },
				i => { Assert.False(i.Include); Assert.Equal("^/api/health", i.Path); Assert.Same(health, i.PathRegex); Assert.Same(none, i.Condition); },
				i => { Assert.False(i.Include); Assert.Equal("/api/admin", i.Path); Assert.Null(i.Condition); });
		}

		[Fact]
		public void CreateReadsAddAsIncludeAndOtherElementsAsExclude()
		{
			// Expects path and condition values to be trimmed, the condition to be matched
			// ignoring case, the comment node to be skipped, and any element other than add to
			// become an exclude.
			var scope = Read("<scope><add path=' /api/orders ' condition=' httppost '/><!-- note --><remove pathRegex='^/API/health'/></scope>");

			Assert.Collection(scope.Items,
				i => { Assert.True(i.Include); Assert.Equal("/api/orders", i.Path); Assert.Null(i.PathRegex); Assert.Equal(ScopeItemConditionType.HttpPost, i.Condition.Type); },
				i => { Assert.False(i.Include); Assert.Equal("^/API/health", i.Path); Assert.Matches(i.PathRegex, "/api/health"); Assert.Equal(ScopeItemConditionType.None, i.Condition.Type); });
		}

		[Fact]
		public void DataContractRoundTripKeepsItems()
		{
			var scope = new ThrottlingScope()
				.Include("/api/orders", new ScopeItemCondition { Type = ScopeItemConditionType.HttpGet })
				.Exclude(new Regex("^/api/health", RegexOptions.IgnoreCase | RegexOptions.Singleline), null);
			var serializer = new DataContractSerializer(typeof(ThrottlingScope));
			var stream = new MemoryStream();
			serializer.WriteObject(stream, scope);
			// Rewinds the stream after writing; otherwise ReadObject would start at the end and
			// find nothing.
			stream.Position = 0;

			var read = (ThrottlingScope)serializer.ReadObject(stream);

			Assert.Collection(read.Items,
				i => { Assert.True(i.Include); Assert.Equal("/api/orders", i.Path); Assert.Null(i.PathRegex); Assert.Equal(ScopeItemConditionType.HttpGet, i.Condition.Type); },
				i =>
				{
					Assert.False(i.Include);
					// Both the pattern and its options must survive serialization, and a null
					// condition must stay null.
					Assert.Equal("^/api/health", i.PathRegex.ToString());
					Assert.Equal(RegexOptions.IgnoreCase | RegexOptions.Singleline, i.PathRegex.Options);
					Assert.Null(i.Condition);
				});
		}

		[Fact]
		public void ClearDropsOnlyTheItemsBeforeIt()
		{
			// Clear empties the list built so far, so /a and /b go while the later /c stays.
			var scope = Read("<scope><add path='/a'/><remove path='/b'/><clear/><add path='/c'/></scope>");

			Assert.Equal("/c", Assert.Single(scope.Items).Path);
		}

		[Fact]
		public void PathWinsOverPathRegex()
		{
			var item = Assert.Single(Read("<scope><add path='/a' pathRegex='^/b'/></scope>").Items);

			Assert.Equal("/a", item.Path);
			Assert.Null(item.PathRegex);
		}

		[Fact]
		public void ElementWithoutPathOrPathRegexThrows()
		{
			// An earlier valid element does not save the read: one bad element fails all of it.
			Assert.Throws<ApplicationException>(() => Read("<scope><add path='/a'/><add condition='HttpGet'/></scope>"));
		}

		[Fact]
		public void UnknownConditionLeavesNone()
		{
			// An unknown condition name does not throw; it yields a condition whose Type is None.
			var item = Assert.Single(Read("<scope><add path='/a' condition='HttpFetch'/></scope>").Items);

			Assert.Equal(ScopeItemConditionType.None, item.Condition.Type);
		}
	}
}
