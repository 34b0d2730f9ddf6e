/*
 * Command for building a queue of drivers for an order, carrying a branch, an order, an area, a
 * coordinate pair and an own-only flag. It also implements _I_OrderDriverParking. Through
 * ExecuteGet, a context can check whether this exact instance is the one it holds.
 */
using System;
using Newtonsoft.Json;
using cyvadex.core.Data;
using cyvadex.core.Enums;

namespace cyvadex.core.Commands {
	[JsonObject(Id = "pc-get-generate-driver-queue-for-order", MemberSerialization = MemberSerialization.OptIn)]
	public class _JSON_PCGetGenerateDriverQueueForOrder : BaseCommand, _I_OrderDriverParking {
		/// <summary>Ид филиала
		/// </summary>
		private string sOrganizationId = "";
		[JsonProperty("organization-id")] public string OrganizationId { get {return sOrganizationId;} set {sOrganizationId = value;} }

		/// <summary>Ид заказа
		/// </summary>
		private string sOrderId;
		[JsonProperty("order-id")] public string OrderId { get {return sOrderId;} set {sOrderId = value;} }

		/// <summary>Ид зоны
		/// </summary>
		private string sAreaId;
		[JsonProperty("area-id")] public string AreaId { get {return sAreaId;} set {sAreaId = value;} }

		/// <summary>Координаты места, где генерировать очередь
		/// </summary>
		private Nullable<double> dLongitude;
		/// <summary>
		/// Longitude and latitude are separate nullables, so either one can be missing on its own.
		/// </summary>
		[JsonProperty("longitude")] public Nullable<double> Longitude { get {return dLongitude;} set {dLongitude = value;} }

		private Nullable<double> dLatitude;
		[JsonProperty("latitude")] public Nullable<double> Latitude { get {return dLatitude;} set {dLatitude = value;} }

		private Nullable<bool> bOwnOnly;
		[JsonProperty("own-only")] public Nullable<bool> OwnOnly { get {return bOwnOnly;} set {bOwnOnly = value;} }

		public _JSON_PCGetGenerateDriverQueueForOrder () {}
		public _JSON_PCGetGenerateDriverQueueForOrder (string json) :base (json) {}

#region _I_OrderDriverParking
/// <summary>
/// _context_OrderDriverParking must not be null, because its field is read before anything else.
/// </summary>
public bool ExecuteGet (_Context_OrderDriverParking _context_OrderDriverParking) {
	// The casts to object force a reference comparison. Two commands that both carry order-id "A"
	// but were built separately therefore do not match, and the method returns false.
	if ((object) this == (object) _context_OrderDriverParking.jsonPCGetGenerateDriverQueueForOrder) {
		// Both branches log this command's JSON next to the context's, writing "null" when the
		// context holds none, and then return whether the references matched.
		System.Console.WriteLine (@"_JSON_PCGetGenerateDriverQueueForOrder.ExecuteGet your request " + Serialize () + " == " + (_context_OrderDriverParking.jsonPCGetGenerateDriverQueueForOrder == null ? "null" : _context_OrderDriverParking.jsonPCGetGenerateDriverQueueForOrder.Serialize ()));
		return true;
	} else {
		System.Console.WriteLine (@"_JSON_PCGetGenerateDriverQueueForOrder.ExecuteGet someone else request " + Serialize () + " != " + (_context_OrderDriverParking.jsonPCGetGenerateDriverQueueForOrder == null ? "null" : _context_OrderDriverParking.jsonPCGetGenerateDriverQueueForOrder.Serialize ()));
		return false;
	}
}

#endregion _I_OrderDriverParking
	}
}
