namespace Shared
{
    public static class LayoutParams
    {
        /// <summary>
        /// Used as a marker for size values rather than as a real size.
        /// </summary>
        public static readonly int MatchParent = int.MinValue;
    }
}
