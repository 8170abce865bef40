/*
 * Holds one sensor's identifier with its latitude and longitude as read-write properties, with a
 * parameterless constructor so values are set after creation.
 */
namespace elteMex
{
    public class SensorPosition
    {
        string _SensorID;
        double _lat;
        double _lon;

        public string SensorID
        {
            get { return _SensorID; }
            set { _SensorID = value; }
        }
        public double lat
        {
            get { return _lat; }
            set { _lat = value; }
        }
        public double lon
        {
            get { return _lon; }
            set { _lon = value; }
        }

        public SensorPosition() { }

    }//End Main Class

}//End Namespace
