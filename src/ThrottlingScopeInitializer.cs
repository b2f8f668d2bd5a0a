/*
 * Builds a ThrottlingScope from an XML element's child elements, read in document order. A "clear"
 * element drops the items gathered so far, and every other element becomes an item that is
 * included only when named "add", matched by a literal path or a compiled case-insensitive regex,
 * with an optional condition.
 */
#region Usings

using System;
using System.Text.RegularExpressions;
using System.Xml;

#endregion

namespace ThrottlingSuite.Core
{
	/// <summary>
	///     Throttling scope initializer.
	/// </summary>
	public class ThrottlingScopeInitializer
	{
		public static ThrottlingScope Create(XmlElement xmlData)
		{
			var result = new ThrottlingScope();
			ThrottlingScopeItem sItem = null;
			XmlNode xn = null;
			var condition = ScopeItemConditionType.None;
			foreach (XmlNode childNode in xmlData.ChildNodes)
			{
				if (childNode.NodeType != XmlNodeType.Element)
				{
					continue;
				}
				if (childNode.Name == "clear")
				{
					result.Items.Clear();
					continue;
				}
				sItem = new ThrottlingScopeItem();
				sItem.Include = childNode.Name == "add";
				xn = childNode.Attributes.GetNamedItem("path");
				if (xn != null)
				{
					sItem.Path = xn.InnerText.Trim();
				}
				else
				{
					xn = childNode.Attributes.GetNamedItem("pathRegex");
					if (xn == null)
					{
						// A child element with neither attribute stops the whole build.
						throw new ApplicationException(
							"Cannot find neither [add/remove@path], nor [add/remove@pathRegex] attribute in Throttling Instance configuration xml.");
					}
					sItem.Path = xn.InnerText.Trim();
					sItem.PathRegex = new Regex(sItem.Path,
						RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
				}
				xn = childNode.Attributes.GetNamedItem("condition");
				if (xn != null)
				{
					// The trimmed text is written back into the caller's XML document.
					xn.InnerText = xn.InnerText.Trim();
					// Case is ignored and comma-separated flags such as "HttpGet, HttpPost"
					// combine; an unparsable value leaves the item's condition unchanged.
					if (Enum.TryParse(xn.InnerText, true, out condition))
					{
						sItem.Condition.Type = condition;
					}
				}
				result.Items.Add(sItem);
			}
			return result;
		}
	}
}
