// Stand-in for the reverse geocoding library (GeoCoding), since Google's geocoding service can't
// be reached here. GoogleGeoCoder answers with the position itself written out as the address.
using System.Collections.Generic;
using System.Globalization;

namespace GeoCoding
{
    public interface IGeoCoder
    {
        IEnumerable<Address> ReverseGeocode(double latitude, double longitude);
    }

    public class Address
    {
        public string FormattedAddress { get; set; }
    }
}

namespace GeoCoding.Google
{
    public class GoogleGeoCoder : IGeoCoder
    {
        public IEnumerable<Address> ReverseGeocode(double latitude, double longitude)
        {
            return new[] { new Address { FormattedAddress = string.Format(CultureInfo.InvariantCulture, "{0}, {1}", latitude, longitude) } };
        }
    }
}
