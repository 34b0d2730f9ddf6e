/*
 * Holds per-organization, per-city settings: a delay in seconds, a cost percent and a restriction
 * flag. Id is derived rather than set on its own: the IdOrg and IdCity setters rebuild it, joining
 * both ids when the CYVADEX_6171 check is valid and using the org id alone otherwise. Setting
 * IdCity also caches the matching City.
 */
using cyvadex.core.Storages;
using cyvadex.core.Utils;

namespace cyvadex.core.Data
{
	[Newtonsoft.Json.JsonObject(Id = "org-buy-order-param", MemberSerialization = Newtonsoft.Json.MemberSerialization.OptOut)]
	public class OrgBuyOrderParam : EST_BASE
	{
		private string _idOrg;

		[Newtonsoft.Json.JsonProperty("id-org")]
		public string IdOrg
		{
			get => _idOrg;
			// Id is recomputed on each set; with CYVADEX_6171 valid it is "org:city", for example org
			// 5 in city 12 gives "5:12".
			private set
			{
				_idOrg = value;

				if (Utils.VersionControl.CYVADEX_6171.IsValid())
				{
					Id = $"{_idOrg}:{_idCity}";
				}
				else
				{
					Id = _idOrg;
				}
			}
		}

		[Newtonsoft.Json.JsonProperty("delay-seconds")]
		public int DelaySeconds { get; set; }

		[Newtonsoft.Json.JsonProperty("cost-percents")]
		public int? CostPercents { get; set; }

		private string _idCity;

		[Newtonsoft.Json.JsonProperty("id-city")]
		public string IdCity
		{
			get => _idCity;
			private set
			{
				_idCity = value;
				_city = ListAllowableCity.Get().Find(_idCity);

				// Without CYVADEX_6171 a city change leaves Id as it was, since Id is then the org
				// id alone.
				if (Utils.VersionControl.CYVADEX_6171.IsValid())
				{
					Id = $"{_idOrg}:{_idCity}";
				}
			}
		}

		/// <summary>
		/// Кэш для <see cref="City"/>.
		/// </summary>
		private City _city;

		[Newtonsoft.Json.JsonProperty("is-org-restricted")]
		public bool IsOrgRestricted { get; set; }

		public City City
		{
			get
			{
				// Retries the lookup on each read while no city has been found.
				if (_city == null)
				{
					_city = ListAllowableCity.Get().Find(_idCity);
				}

				return _city;
			}
		}

		public OrgBuyOrderParam()
		{
			DelaySeconds = 0;
		}

		public OrgBuyOrderParam(string json) : base(json)
		{
		}

		public override void CopyOf(BaseObject _stBase)
		{
			var param = (OrgBuyOrderParam) _stBase;

			base.CopyOf(param);
			// Id copied here is then rebuilt by the IdCity and IdOrg setters; IdOrg runs last, so
			// the final Id reflects both ids.
			Id = param.Id;
			IsOrgRestricted = param.IsOrgRestricted;
			DelaySeconds = param.DelaySeconds;
			CostPercents = param.CostPercents;
			IdCity = param.IdCity;
			IdOrg = param.IdOrg;
		}

		public override string ToString()
		{
			var org = ListOrganization.Get().Find(IdOrg);
			var orgString = org?.Name ?? IdOrg;
			return
				$"\t{orgString,-20} ({City?.CityName}) \t{DelaySeconds,3} sec ({CostPercents}%)";
		}
	}
}
