/*
 * Mutable property bag with no logic: eight part booleans, a belt-wear float and a boost flag.
 */
namespace TurboForSatsuma
{
    public class Safeinfo
    {
        public bool Buyturbine { get; set; }
        public bool Buybelt { get; set; }
        public bool Buypulley { get; set; }
        public bool Buypipe { get; set; }
        public bool Buypipe_rac_carb { get; set; }
        public bool Buypipe_2_carb { get; set; }
        public bool Buyturbinegauge { get; set; }
        public bool Buyswitch_button { get; set; }
        /// <summary>
        /// Defaults are false and 0 until set.
        /// </summary>
        public float Beltwear { get; set; }
        public bool BoostOn { get; set; }
    }
}
