/*
 * Static lookups, grouped in two namespaces, that take an integer id or string arguments. Each
 * member throws NotSupportedException whatever it is given, so no string, number, column name or
 * yes/no answer ever comes back. Any call fails at the point of lookup, and a caller that reads
 * through these classes stops there unless it handles the exception.
 */
using System;

// Lookups that hide the first commit's own strings and numbers. The tables are not shipped with
// this build: nothing is decoded here, and every member throws when called.
namespace Singletons
{
    public static class StringTable
    {
        /// <summary>
        /// Every id throws the same exception, including zero and negative ones; there is no
        /// default value or cache to fall back on.
        /// </summary>
        public static string GetString(int id) { throw new NotSupportedException("The hidden string table (Singletons.StringTable) is not shipped with this build"); }
    }

    public static class IntConstants
    {
        /// <summary>
        /// Gives no int for any id, so a caller that uses the result in arithmetic never reaches
        /// that step.
        /// </summary>
        public static int GetInt(int id) { throw new NotSupportedException("The hidden number table (Singletons.IntConstants) is not shipped with this build"); }
    }

    public static class SingletonHolder092
    {
        /// <summary>
        /// Neither argument is inspected. A null value or a null pattern throws the same
        /// NotSupportedException, not ArgumentNullException.
        /// </summary>
        public static bool IsMatch(string value, string pattern) { throw new NotSupportedException("The hidden lookup Singletons.SingletonHolder092 is not shipped with this build"); }
    }

    public static class SingletonHolder1452
    {
        /// <summary>
        /// Typed bool but returns neither true nor false; a caller that catches the exception must
        /// choose its own answer.
        /// </summary>
        public static bool Includes(string value, string part) { throw new NotSupportedException("The hidden lookup Singletons.SingletonHolder1452 is not shipped with this build"); }
    }

    public static class SingletonHolder1472
    {
        public static bool IsAllowed(string value) { throw new NotSupportedException("The hidden lookup Singletons.SingletonHolder1472 is not shipped with this build"); }
    }
}

namespace DBUtility.PhoneInterface
{
    public static class ColumnNameLookup
    {
        /// <summary>
        /// All four members of this class behave alike whatever the id: each throws with the same
        /// message.
        /// </summary>
        public static string getWord(int id) { throw new NotSupportedException("The hidden column-name table (ColumnNameLookup) is not shipped with this build"); }
        public static string c8011d9e4618abc1f0a0157b0048a1ca1(int id) { throw new NotSupportedException("The hidden column-name table (ColumnNameLookup) is not shipped with this build"); }
        public static string GetName(int id) { throw new NotSupportedException("The hidden column-name table (ColumnNameLookup) is not shipped with this build"); }
        public static string GetString(int id) { throw new NotSupportedException("The hidden column-name table (ColumnNameLookup) is not shipped with this build"); }
    }

    public static class HashConstantsCrest
    {
        /// <summary>
        /// Neither string is compared. The bool result never arrives, so any branch on it is not
        /// taken.
        /// </summary>
        public static bool ca96752d52865f9dbc62d134b17190416(string a, string b) { throw new NotSupportedException("The hidden check HashConstantsCrest is not shipped with this build"); }
    }

    public static class Sentinel62
    {
        public static string c63760e09d9ea6d335dfb83afdfdd580d(string value) { throw new NotSupportedException("The hidden lookup Sentinel62 is not shipped with this build"); }
    }

    public static class SingletonHolder47
    {
        public static string c63760e09d9ea6d335dfb83afdfdd580d(string value) { throw new NotSupportedException("The hidden lookup SingletonHolder47 is not shipped with this build"); }
    }

    public static class SingletonHolder53
    {
        /// <summary>
        /// Takes no arguments and still throws on every call, so caching its result is not
        /// possible.
        /// </summary>
        public static string ca96752d52865f9dbc62d134b17190416() { throw new NotSupportedException("The hidden lookup SingletonHolder53 is not shipped with this build"); }
    }

    public static class SingletonHolder80
    {
        /// <summary>
        /// Returns no string for any pair of arguments, null or not.
        /// </summary>
        public static string ca96752d52865f9dbc62d134b17190416(string a, string b) { throw new NotSupportedException("The hidden lookup SingletonHolder80 is not shipped with this build"); }
    }
}
