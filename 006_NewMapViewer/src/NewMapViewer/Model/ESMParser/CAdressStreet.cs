/*
 * Holds one street address: a street name with its type abbreviation, the settlement it lies in, a
 * main city to compare against, and a list of building addresses. Display names drop the "ул"
 * type, and leave out the settlement when it equals the main city. LoadFromBuffer reads a street
 * and its buildings from a byte buffer and appends the buildings in buffer order. AddBuilding and
 * AddBuildingAdressInStreet instead keep the list ordered through binary search. Streets are
 * ordered by their FullName text.
 */
using System;
using System.Collections.Generic;

namespace NewMapViewer.Model.ESMParser
{
	public class CAdressStreet : System.IComparable
	{
		private string sID = "";
		public string ID
		{
			get { return sID; }
			// Only this setter trims; both constructors store the ID untrimmed.
			set { sID = value.Trim(); }
		}

		private string sName = "";
		private string sTypeStreetShort = "";

		private string sMainCity = "";
		public string MainCity
		{
			get { return sMainCity; }
			// Keeps the settlement consistent when the main city changes. With an old city "A" and
			// a new one "B", an empty settlement or one equal to "A" becomes "A", so the street
			// stays in the old city explicitly. A settlement already equal to "B" becomes null,
			// since it now matches the main city.
			set
			{
				var sOldCity = sMainCity;
				sMainCity = value;

				if(sOldCity == sMainCity)
					return;

				if(string.IsNullOrEmpty(sSettlement) || sSettlement == sOldCity)
				{
					sSettlement = sOldCity;
					return;
				}

				if(sSettlement == sMainCity)
				{
					sSettlement = null;
				}

			}
		}

		private string sSettlement = "";
		private string sTypeSettlementShort;
		public string TypeSettlementShort
		{
			get { return sTypeSettlementShort; }
			set { sTypeSettlementShort = value; }
		}
		public string SettlementLeadingCity {get; set;}

		private List<CAdressBuilding> pListBuildings = new List<CAdressBuilding>();
		CTypeStreet pTypeStreet = CTypeStreet.Empty;

		/// <summary>
		/// Reads and writes the same settlement field that MainCity, FullName and IsEqualData use.
		/// </summary>
		public string City
		{
			get
			{
				return sSettlement;
			}
			set
			{
				sSettlement = value;
			}
		}

		/// <summary>
		/// The "ул" type is left out after trimming and lowercasing, so name "X" with type "пер"
		/// gives "X пер", while type "ул" gives just "X".
		/// </summary>
		public string NameWithTypeInEnd
		{
			get
			{
				string sFullName = sName;
				if (!string.IsNullOrEmpty(sTypeStreetShort) && sTypeStreetShort.Trim().ToLower() != "ул")
				{
					sFullName += " " + sTypeStreetShort;
				}

				return sFullName;
			}
		}

		/// <summary>
		/// Settlement comparisons against the main city are trimmed and case-insensitive. With no
		/// street name, the result is the settlement (prefixed by its type) or "" when there is no
		/// settlement or it is the main city. Example: name "Park", type "пр", settlement "Oak" of
		/// type "д", main city "Big" gives "Park пр (д Oak)".
		/// </summary>
		public string FullName
		{
			get
			{
				string sFullName = "";

				if (String.IsNullOrEmpty(sName))
				{
					if (String.IsNullOrEmpty(sSettlement))
					{
						return "";
					}

					if (sSettlement.ToLower().Trim() == (sMainCity ?? "").ToLower().Trim())
					{
						return "";
					}

					sFullName = sSettlement;

					if (!string.IsNullOrEmpty(sTypeSettlementShort))
					{
						sFullName = sTypeSettlementShort + " " + sFullName;
					}
				}
				else
				{
					sFullName = sName;
					// Here "ул" is matched exactly, without trimming or case folding.
					if (!string.IsNullOrEmpty(sTypeStreetShort) && sTypeStreetShort != "ул")
					{
						sFullName += " " + sTypeStreetShort;
					}

					if (String.IsNullOrEmpty(sSettlement))
					{
						return sFullName;
					}

					if (sSettlement.ToLower().Trim() == (sMainCity ?? "").ToLower().Trim())
					{
						return sFullName;
					}

					string _sCity = sSettlement;
					if (!string.IsNullOrEmpty(sTypeSettlementShort))
					{
						_sCity = sTypeSettlementShort + " " + _sCity;
					}

					sFullName += " (" + _sCity + ")";
				}
				return sFullName;
			}
		}

		public List<CAdressBuilding> ListBuildings
		{
			get
			{
				return pListBuildings;
			}
		}

		/// <summary>
		/// The null check covers a list field set to null; every code path that adds a building
		/// recreates the list first.
		/// </summary>
		public int CountBuildings
		{
			get
			{
				if (pListBuildings == null)
				{
					return 0;
				}

				return pListBuildings.Count;
			}
		}

		public string Name
		{
			get
			{
				// The constructor below stores empty names as null, so this turns them back into
				// "".
				if (sName == null)
				{
					return "";
				}

				return sName;
			}
			set
			{
				sName = value;
			}
		}

		public string TypeStreetShort
		{
			get
			{
				if (sTypeStreetShort == null)
				{
					return "";
				}

				return sTypeStreetShort;
			}
			set
			{
				sTypeStreetShort = value;
			}
		}

		private object oTag = null;

		public object Tag
		{
			get
			{
				return oTag;
			}
			set
			{
				oTag = value;
			}
		}

		/// <summary>
		/// Empty strings for the name, settlement and main city are stored as null. The street type
		/// stays "", and the settlement type stays null.
		/// </summary>
		public CAdressStreet(string _sName, string _sCity, string _sMainCity)
		{
			if (_sName == null)
			{
				sName = null;
			}
			else
			{
				sName = _sName;
				if (sName.Length < 1)
				{
					sName = null;
				}
			}

			if (_sCity == null)
			{
				sSettlement = null;
			}
			else
			{
				sSettlement = _sCity;
				if (sSettlement.Length < 1)
				{
					sSettlement = null;
				}
			}


			if (_sMainCity == null)
			{
				sMainCity = null;
			}
			else
			{
				sMainCity = _sMainCity;
				if (sMainCity.Length < 1)
				{
					sMainCity = null;
				}
			}
			SettlementLeadingCity = "";
		}

		/// <summary>
		/// A blank settlement falls back to the main city. A null settlement name throws at the
		/// Trim call.
		/// </summary>
		public CAdressStreet(string _sID, string _sNameStreet, string _sTypeSocrStreet, string _sNameSettlement, string _sTypeSettlementShort, string _sMainCity)
		{
			sID = _sID;
			sName = _sNameStreet;
			sTypeStreetShort = _sTypeSocrStreet;
			sSettlement = _sNameSettlement;
			sTypeSettlementShort = _sTypeSettlementShort;
			if (string.IsNullOrEmpty(sSettlement.Trim()))
			{
				sSettlement = _sMainCity;
			}
			sMainCity = _sMainCity;
			SettlementLeadingCity = "";
		}

		/// <summary>
		/// Creates the building tied to this street. An empty building returns null. If a building
		/// that compares equal is already present, that existing object is returned and the new one
		/// is discarded.
		/// </summary>
		public CAdressBuilding AddBuildingAdressInStreet(int _iID, string _sBuilding, CBuildingObject _pBuilding)
		{
			CAdressBuilding pBuildingAdress = new CAdressBuilding(_iID, _sBuilding, _pBuilding, this);
			if (pBuildingAdress.IsEmpty)
			{
				return null;
			}

			if (pListBuildings == null)
			{
				pListBuildings = new List<CAdressBuilding>();
			}

			var indexInsert = pListBuildings.BinarySearch(pBuildingAdress);
			if (indexInsert > -1)
			{
				return pListBuildings[indexInsert];
			}

			// BinarySearch returns the complement of the insertion point when nothing matches, so
			// for example -3 becomes index 2.
			indexInsert = -indexInsert - 1;
			pListBuildings.Insert(indexInsert, pBuildingAdress);

			return pBuildingAdress;
		}

		/// <summary>
		/// Returns int.MinValue for an empty building, the index of an existing equal building, or
		/// the index where the new one was inserted.
		/// </summary>
		public int AddBuilding(CAdressBuilding _pBuilding)
		{
			if (_pBuilding.IsEmpty)
			{
				return int.MinValue;
			}
			if (pListBuildings == null)
			{
				pListBuildings = new List<CAdressBuilding>();
			}

			var indexInsert = pListBuildings.BinarySearch(_pBuilding);
			if (indexInsert > -1)
			{
				return indexInsert;
			}

			indexInsert = -indexInsert - 1;
			pListBuildings.Insert(indexInsert, _pBuilding);

			return indexInsert;
		}

		/// <summary>
		/// Linear scan with a trimmed, case-insensitive exact match. Buildings with a null name are
		/// skipped, and a null argument throws.
		/// </summary>
		public CAdressBuilding FindBuildingInStreetByName(string _sBuildingName)
		{
			if (pListBuildings == null)
			{
				return null;
			}

			for (int i = 0; i < pListBuildings.Count; i++)
			{
				if (pListBuildings[i].BuildingName == null)
				{
					continue;
				}
				if (pListBuildings[i].BuildingName.Trim().ToLower() == _sBuildingName.Trim().ToLower())
				{
					return pListBuildings[i];
				}
			}

			return null;
		}

		/// <summary>
		/// An empty list gives null, not an empty array.
		/// </summary>
		public string[] ToArray()
		{
			if (pListBuildings == null)
			{
				return null;
			}
			if (pListBuildings.Count < 1)
			{
				return null;
			}

			string[] sResult = new string[pListBuildings.Count];
			for (int i = 0; i < pListBuildings.Count; i++)
			{
				sResult[i] = pListBuildings[i].BuildingName;
			}

			return sResult;
		}

		/// <summary>
		/// Returns the ID of the last building in list order, or 0 when there are none.
		/// </summary>
		public int GetMaxIDBuilding()
		{
			if (pListBuildings == null)
			{
				return 0;
			}
			if (pListBuildings.Count < 1)
			{
				return 0;
			}
			return pListBuildings[pListBuildings.Count - 1].ID;
		}

		/// <summary>
		/// Prefix match after uppercasing and trimming: template "1" matches "1", "12" and "1А".
		/// Matches keep their building objects and are sorted again.
		/// </summary>
		public List<CAdressBuilding> GetBuildingsByTemplate(string _sTemplate)
		{
			List<CAdressBuilding> pListResult = new List<CAdressBuilding>();
			if (pListBuildings == null)
			{
				return pListResult;
			}

			for (int i = 0; i < pListBuildings.Count; i++)
			{
				if (pListBuildings[i].BuildingName.ToUpper().Trim().IndexOf(_sTemplate.ToUpper().Trim()) == 0)
				{
					pListResult.Add(pListBuildings[i]);
				}
			}

			pListResult.Sort();
			return pListResult;
		}

		/// <summary>
		/// Compares name, settlement, settlement type and street type, each trimmed and lowercased.
		/// ID and main city are ignored. A null in any of these fields throws.
		/// </summary>
		public static bool IsEqualData(CAdressStreet _pArg1, CAdressStreet _pArg2)
		{

			if ((_pArg1 == null) || (_pArg2 == null))
			{
				return false;
			}

			if (_pArg1.sName.Trim().ToLower() == _pArg2.sName.Trim().ToLower())
			{
				if (_pArg1.sSettlement.Trim().ToLower() == _pArg2.sSettlement.Trim().ToLower())
				{
					if (_pArg1.sTypeSettlementShort.Trim().ToLower() == _pArg2.sTypeSettlementShort.Trim().ToLower())
					{
						if (_pArg1.sTypeStreetShort.Trim().ToLower() == _pArg2.sTypeStreetShort.Trim().ToLower())
						{
							return true;
						}
					}
				}
			}
			return false;

		}

		/// <summary>
		/// This is culture-sensitive string comparison on FullName, so two streets with the same
		/// displayed name compare as equal.
		/// </summary>
		public int CompareTo(CAdressStreet value)
		{
			return FullName.CompareTo(value.FullName);
		}

		#region IComparable Members

		public int CompareTo(object value)
		{
			return CompareTo((CAdressStreet)value);
		}

		#endregion

		/// <summary>
		/// Strings are read in the fixed order ID, street type, name, settlement type, settlement.
		/// Each read advances the offset by the reported length plus one.
		/// </summary>
		public static CAdressStreet LoadFromBuffer(Dictionary<int, CBuildingObject> mapObjects, string _sMainCity, byte[] _bBuffer, int _iOffset, out int _iLengthBuffer)
		{
			int iOffset = _iOffset;
			byte bLength;

			string sID = ESM.Parser.GetString(_bBuffer, iOffset, System.Text.Encoding.Unicode, out bLength);
			iOffset += (bLength + 1);

			string sTypeSocrStreet = ESM.Parser.GetString(_bBuffer, iOffset, System.Text.Encoding.Unicode, out bLength);
			iOffset += (bLength + 1);

			string sName = ESM.Parser.GetString(_bBuffer, iOffset, System.Text.Encoding.Unicode, out bLength);
			iOffset += (bLength + 1);

			string sTypeSettlementShort = ESM.Parser.GetString(_bBuffer, iOffset, System.Text.Encoding.Unicode, out bLength);
			iOffset += (bLength + 1);

			string sSettlement = ESM.Parser.GetString(_bBuffer, iOffset, System.Text.Encoding.Unicode, out bLength);
			iOffset += (bLength + 1);


			CAdressStreet pAdressStreeObject = new CAdressStreet(sID, sName, sTypeSocrStreet, sSettlement, sTypeSettlementShort, _sMainCity);

			// The building count is a 4-byte Int32 in the machine's byte order, followed directly
			// by the building records.
			int iCountBuildingAdress = BitConverter.ToInt32(_bBuffer, iOffset);
			iOffset += 4;
			for (int i = 0; i < iCountBuildingAdress; i++)
			{
				int iLengthBufferBuilding = 0;

				{

					CAdressBuilding pAdressBuildingObject = CAdressBuilding.LoadFromBuffer(pAdressStreeObject, mapObjects, _bBuffer, iOffset, out iLengthBufferBuilding);
					iOffset += iLengthBufferBuilding;

					if (pAdressStreeObject.pListBuildings == null)
					{
						pAdressStreeObject.pListBuildings = new List<CAdressBuilding>();
					}
					// Buildings are appended in buffer order without the sorted insert used by
					// AddBuilding.
					pAdressStreeObject.pListBuildings.Add(pAdressBuildingObject);
				}

			}
			// Total bytes consumed, so the caller can step to the next record.
			_iLengthBuffer = iOffset - _iOffset;

			return pAdressStreeObject;
		}
	}
}
