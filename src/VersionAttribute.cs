namespace Graphene
{
    using System;

    /// <summary>
    /// The libgraphene version that first offers the marked member.
    /// </summary>
    public class VersionAttribute : Attribute
    {
        public string Version { get; }

        public VersionAttribute (string version)
        {
            Version = version;
        }
    }
}
