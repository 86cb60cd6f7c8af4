using System;

namespace F210_
{
    /// <summary>
    /// 标记作者
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class AuthorAttribute : Attribute
    {
        /// <summary>
        /// AllowMultiple is true, so one target can carry several author names.
        /// </summary>
        public string Name;

        public AuthorAttribute(string name)
        {
            Name = name;
        }
    }
}
