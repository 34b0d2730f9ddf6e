/*
 * Maps a JSON record that ties an office and a city to a service and a car class, with an optional
 * is-default flag. The nullable fields have non-null helpers, IsDefault_ and CarClassId_. The
 * Service and CarClass properties look up their stored ids in core.Storages and cache the result
 * until the id changes. CopyOf copies the id fields from another instance, and the predicates
 * compare instances by service id, optionally together with city.
 */
namespace cyvadex.core.Data
{
	using Newtonsoft.Json;
	using System.Globalization;


	/// <summary>
	/// OptIn means only members marked [JsonProperty] are serialized, so Service and CarClass are
	/// skipped.
	/// </summary>
	[JsonObject
		( MemberSerialization = MemberSerialization.OptIn
		, Id = "allowable-service"
		)]
	public class OfficeService : EST_BASE
	{
		private   Service      stService;
		private   long?        iCarClassId;
		private   CarClass     stCarClass;
		private   bool?        bIsDefault;

		public new string       Id
		{
			get
			{
				return base.Id;
			}
			set
			{
				base.Id = value;
			}
		}

		[JsonProperty("city-id")]
		public string       CityId {get;set;}

		[JsonProperty("service-id")]
		public string       ServiceId
		{
			get
			{
				return sServiceId;
			}
			set
			{
				sServiceId = value;
			}
		}

		[JsonProperty("is-default")]
		public bool?       IsDefault
		{
			get
			{	return bIsDefault;	
			}
			set
			{
				bIsDefault = value;
			}
		}
		
		public bool        IsDefault_()
		{	return bIsDefault.HasValue && bIsDefault.Value;
		}

		[JsonProperty("car-class-id")]
		public long?       CarClassId
		{
			get
			{	return iCarClassId; 
			}
			set
			{
				iCarClassId = value;
			}
		}

		/// <summary>
		/// A null id becomes 0, which the CarClass getter treats as having no car class.
		/// </summary>
		public long        CarClassId_()
		{	return iCarClassId.HasValue? iCarClassId.Value: 0;
		}

		[JsonProperty("office-id")]
		public string       OfficeId {get;set;}

		private      string         sServiceId = "";

		public Service           Service
		{
			get
			{	
				// An empty id clears the cache. A cached Service whose Id no longer matches
				// sServiceId is looked up again, so setting ServiceId invalidates it.
				if(string.IsNullOrEmpty(sServiceId))
					stService = null; 
				else if(stService == null || stService.Id != sServiceId) 
					stService = core.Storages.ListService.Find(sServiceId); 
				return stService; 
			}
		}
			
		public CarClass          CarClass
		{
			get
			{	
				if(CarClassId_() == 0)
					stCarClass = null;
				else if(stCarClass == null || stCarClass.CarClassId != CarClassId)
					stCarClass = core.Storages.ListCarClass.Find(CarClassId_().ToString(CultureInfo.InvariantCulture));
					
				return stCarClass; 
			}
		}
						

		public OfficeService ()
		{
		}
		
		
		public OfficeService (string json):base (json)
		{
		}
		
		public OfficeService CopyOf (OfficeService _stOfficeService)
		{
			// The cached Service and CarClass are not copied, so they are looked up again on next
			// access, and Id is left unchanged.
			OfficeId        = _stOfficeService.OfficeId;
			CityId         = _stOfficeService.CityId;
			ServiceId      = _stOfficeService.ServiceId;
			CarClassId     = _stOfficeService.CarClassId;
			bIsDefault     = _stOfficeService.bIsDefault;
			return this;
		}
		
		public  override string  ToString()
		{	return Service == null? "": Service.ToString();
		}
		
		public  bool  PredicateServiceId (OfficeService _stOfficeService)
		{
			return ServiceId == _stOfficeService.ServiceId;
		}
		
		public  bool  PredicateServiceIdWithCity (OfficeService _stOfficeService)
		{
			// Two null CityId values count as equal here.
			return _stOfficeService.CityId == CityId
					&& ServiceId == _stOfficeService.ServiceId;
		}
	}
}
