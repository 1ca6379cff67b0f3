namespace Shared
{
    public static class LayoutParams
    {
        /// <summary>
        /// Equal to int.MinValue; used as a marker for size values rather than as a real size.
        /// </summary>
        public static readonly int MatchParent = -2147483648;
    }
}
