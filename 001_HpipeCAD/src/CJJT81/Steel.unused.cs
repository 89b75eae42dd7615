/*
 * Plain holder for the E, alpha and sigmas material values.
 */
namespace CJJT81
{
    internal class Steel
    {
        public double E { get; set; }
        public double alpha { get; set; }
        public double sigmas { get; set; }
        public Steel() : base() { }
    }

}
