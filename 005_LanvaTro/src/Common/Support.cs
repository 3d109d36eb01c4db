using System;

namespace Support
{
    public static class StringPlus
    {
        public static string ToStr(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }
    }

    /// <summary>Hidden-value lookup of the first commit: the table is not shipped, so every read throws.</summary>
    public static class EmbeddedResource
    {
        public static int ReadInt(int id) { throw new NotSupportedException("The hidden value table (Support.EmbeddedResource) is not shipped with this build"); }
        public static double ReadDouble(int id) { throw new NotSupportedException("The hidden value table (Support.EmbeddedResource) is not shipped with this build"); }
    }
}
