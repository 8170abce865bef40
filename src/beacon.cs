/*
 * Holds a beacon's identifier and reference as two public strings, both empty by default.
 */
namespace elteMex
{
    class beacon
    {
        public string beaconid = "";
        public string beaconRef = "";

    }
}
