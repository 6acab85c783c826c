/*
 * Keeps a shared set of true/false flags, one per listed GPIO number, which any code can read or
 * set through static auto-properties with no locking.
 */
namespace DraviFen
{
    /// <summary>
    /// Being static, one copy serves every caller, and each flag reads false until something sets
    /// it.
    /// </summary>
    public static class MyStaticValues
    {
        /// <summary>
        /// Only these thirteen pin numbers have a flag.
        /// </summary>
        public static bool GPIO_4_Status { get; set; }
        public static bool GPIO_7_Status { get; set; }
        public static bool GPIO_8_Status { get; set; }
        public static bool GPIO_9_Status { get; set; }
        public static bool GPIO_10_Status { get; set; }
        public static bool GPIO_11_Status { get; set; }
        public static bool GPIO_14_Status { get; set; }
        public static bool GPIO_15_Status { get; set; }
        public static bool GPIO_18_Status { get; set; }
        public static bool GPIO_22_Status { get; set; }
        public static bool GPIO_23_Status { get; set; }
        public static bool GPIO_24_Status { get; set; }
        public static bool GPIO_25_Status { get; set; }
    }
}
