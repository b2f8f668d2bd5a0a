/*
 * Builds a list of include and exclude rules, each pairing a path (plain text or a Regex) with a
 * condition. Each Include or Exclude call appends one item to Items and returns the same instance,
 * so calls can be chained; items keep the order of the calls. The class is marked for binary and
 * data-contract serialization, with Items written as "items".
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;


namespace ThrottlingSuite.Core
{
    [Serializable]
    [DataContract]
    public class ThrottlingScopeBase
    {
        #region Constructors
            public ThrottlingScopeBase()
            {
                // Items starts empty so the builder methods can append right away.
                Items = new List<ThrottlingScopeItem>();
            }
        #endregion
            
        #region Plublic interface
            [DataMember(Name = "items")]
            public List<ThrottlingScopeItem> Items { get; set; }

            public ThrottlingScopeBase Include(string path, ScopeItemCondition condition)
            {
                Items.Add(new ThrottlingScopeItem()
                {
                    Include = true,
                    Path = path,
                    Condition = condition
                });

                return this;
            }

            public ThrottlingScopeBase Include(Regex pathRegex, ScopeItemCondition condition)
            {
                // Path holds the pattern text from ToString beside the Regex itself; a null regex
                // throws a NullReferenceException there.
                Items.Add(new ThrottlingScopeItem()
                {
                    Include = true,
                    Path = pathRegex.ToString(),
                    PathRegex = pathRegex,
                    Condition = condition
                });

                return this;
            }

            /// <summary>
            /// Mirrors the string Include overload except Include is set to false.
            /// </summary>
            public ThrottlingScopeBase Exclude(string path, ScopeItemCondition condition)
            {
                Items.Add(new ThrottlingScopeItem()
                {
                    Include = false,
                    Path = path,
                    Condition = condition
                });

                return this;
            }

            public ThrottlingScopeBase Exclude(Regex pathRegex, ScopeItemCondition condition)
            {
                Items.Add(new ThrottlingScopeItem()
                {
                    Include = false,
                    Path = pathRegex.ToString(),
                    PathRegex = pathRegex,
                    Condition = condition
                });

                return this;
            }

        #endregion
    }
}
