using System;

namespace cyvadex.core.Data
{
    /// <summary>
    /// Writes a trip cost out for a person to read; TripDetails.GetDescription uses the one set in
    /// TripDetails.FormatProvider.
    /// </summary>
    public interface IFormatProviderTripDetails
    {
        String TripDetailsGetDescription(TripDetails tripDetails, OrganizationCurrency currency);
    }
}
