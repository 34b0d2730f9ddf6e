/*
 * Wraps a TariffModel for an editing form, showing each of its six numeric values twice: as text
 * the user types (Prepay, CostPerTimeUnit and so on) and as a double whose name ends in D and
 * which reads and writes the model. Text setters check and parse the input and pass it to the D
 * setters. Those record the old model value in _lastChangedValue and round the new one to two
 * decimals. When the model raises PropertyChanged, TariffOnPropertyChanged rebuilds the matching
 * text. The precision properties snap values to a chosen step, and the IDataErrorInfo indexer
 * reports errors per field; Tariff must be set before any getter is read, which the constructor
 * does.
 */
#region

using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;
using cyvadex.core.Data;
using cyvadex.core.Utils;
using cyvadex.core.Utils.VersionControl;
using wpf_project.core.mvvm.model;

#endregion

namespace wpf_project.gui.ViewModels
{
	public class ClientTariffEditViewModel : INotifyPropertyChanged, IDataErrorInfo
	{
		/// <summary>
		/// Model value a D setter saw just before its latest write. Only one is kept for all six
		/// numeric fields, and TariffOnPropertyChanged compares against it to tell whether a write
		/// left the number unchanged.
		/// </summary>
		private double _lastChangedValue;
		private TariffModel tariff;
		/// <summary>
		/// Tolerance for comparing doubles: a precision step matches within it, and a quotient
		/// counts as whole when its fractional part is below it, e.g. 12.0004.
		/// </summary>
		private const double Epsilon = 0.001;

		public TariffModel Tariff
		{
			get => tariff;
			// Moves the subscription from the old model to the new one, then copies its six
			// numbers straight into the text fields, bypassing the text setters, so no parsing,
			// rounding or _lastChangedValue write happens. A null value throws at the
			// subscription. Every dependent name is then raised so bindings re-read all of it; the
			// Label names are raised nowhere else.
			set
			{
				if (tariff != null)
					tariff.PropertyChanged -= TariffOnPropertyChanged;
				tariff = value;
				tariff.PropertyChanged += TariffOnPropertyChanged;
				_prepay = tariff.Prepay.ToString();
				_prepaidDistance = tariff.PrepaidDistance.ToString();
				_prepaidTime = tariff.PrepaidTime.ToString();
				_costPerDistanceUnit = tariff.CostPerDistanceUnit.ToString();
				_costPerTimeUnit = tariff.CostPerTimeUnit.ToString();
				_costPerDowntimeUnit = tariff.CostPerDowntimeUnit.ToString();
				OnPropertyChanged("IsReadOnly");
				OnPropertyChanged("Prepay");
				OnPropertyChanged("PrepaidDistance");
				OnPropertyChanged("PrepaidTime");
				OnPropertyChanged("CostPerDistanceUnit");
				OnPropertyChanged("CostPerTimeUnit");
				OnPropertyChanged("CostPerDowntimeUnit");
				OnPropertyChanged("PrepaidIsLinked");
				OnPropertyChanged("CostPerUnitIsLinked");
				OnPropertyChanged("ClientTariffId");
				OnPropertyChanged("CostPrecision");
				OnPropertyChanged("DurationPrecision");
				OnPropertyChanged("SaveCommand");
				OnPropertyChanged("CancelCommand");
				OnPropertyChanged("PrelimСostСalc");
				OnPropertyChanged("IsDisableDriverCheckEditing");
				OnPropertyChanged("LabelPrepay");
				OnPropertyChanged("LabelPrepayDist");
				OnPropertyChanged("LabelCostPerDistanceUnit");
				OnPropertyChanged("LabelCostPerTimeUnit");
				OnPropertyChanged("LabelCostPerDowntimeUnit");
				OnPropertyChanged("TypeCostDrive");
				OnPropertyChanged("TypeCostDriveImage");
				OnPropertyChanged("TypeCostDriveToolTip");
			}
		}

		/// <summary>
		/// Rebuilds the text of the model property that changed. When the model value equals
		/// _lastChangedValue and the text has no leading space, the text becomes the number with a
		/// leading space; otherwise it becomes the plain number. So writing 5 over 5 gives " 5",
		/// then "5" on the next such write: the text always differs from what it was.
		/// </summary>
		private void TariffOnPropertyChanged(object _sender, PropertyChangedEventArgs _propertyChangedEventArgs)
		{
			try
			{
				switch (_propertyChangedEventArgs.PropertyName)
				{
					case "Prepay":
						// _prepay[0] needs non-empty text; if the field is empty, the indexer
						// throws and the general catch below logs the exception.
						_prepay = !(_lastChangedValue != Tariff.Prepay ||
						          _prepay[0] == ' ')
							          ? " " + Tariff.Prepay
							          : Tariff.Prepay.ToString();
						OnPropertyChanged("Prepay");
						break;
					case "PrepaidDistance":
					// A change to either prepaid value rebuilds both texts, and each is compared
					// against the same _lastChangedValue; the two per-unit costs below are paired
					// the same way.
					case "PrepaidTime":
						_prepaidTime = !(_lastChangedValue != Tariff.PrepaidTime || _prepaidTime[0] == ' ')
							               ? " " + Tariff.PrepaidTime
							               : Tariff.PrepaidTime.ToString();
						OnPropertyChanged("PrepaidTime");
						_prepaidDistance = !(_lastChangedValue != Tariff.PrepaidDistance ||
						                   _prepaidDistance[0] == ' ')
							                   ? " " + Tariff.PrepaidDistance
							                   : Tariff.PrepaidDistance.ToString();
						OnPropertyChanged("PrepaidDistance");
						break;
					case "CostPerDistanceUnit":
					case "CostPerTimeUnit":
						_costPerDistanceUnit = !(_lastChangedValue != Tariff.CostPerDistanceUnit ||
						                       _costPerDistanceUnit[0] == ' ')
							                       ? " " + Tariff.CostPerDistanceUnit
							                       : Tariff.CostPerDistanceUnit.ToString();
						OnPropertyChanged("CostPerDistanceUnit");
						_costPerTimeUnit = !(_lastChangedValue != Tariff.CostPerTimeUnit ||
						                   _costPerTimeUnit[0] == ' ')
							                   ? " " + Tariff.CostPerTimeUnit
							                   : Tariff.CostPerTimeUnit.ToString();
						OnPropertyChanged("CostPerTimeUnit");
						break;
					case "CostPerDowntimeUnit":
						_costPerDowntimeUnit = !(_lastChangedValue != Tariff.CostPerDowntimeUnit ||
						                       _costPerDowntimeUnit[0] == ' ')
							                       ? " " + Tariff.CostPerDowntimeUnit
							                       : Tariff.CostPerDowntimeUnit.ToString();
						OnPropertyChanged("CostPerDowntimeUnit");
						break;
					case "PrepaidIsLinked":
						OnPropertyChanged("PrepaidIsLinked");
						break;
					case "CostPerUnitIsLinked":
						OnPropertyChanged("CostPerUnitIsLinked");
						break;
					case "PrelimСostСalc":
						OnPropertyChanged("PrelimСostСalcD");
						break;
					case "IsDisableDriverCheckEditing":
						OnPropertyChanged("IsDisableDriverCheckEditing");
						break;
					case "TypeCostDrive":
						OnPropertyChanged("TypeCostDriveD");
						OnPropertyChanged("TypeCostDriveImage");
						OnPropertyChanged("TypeCostDriveToolTip");
						break;
					case "TypeCostDriveImage":
						OnPropertyChanged("TypeCostDriveImage");
						break;
					case "TypeCostDriveToolTip":
						OnPropertyChanged("TypeCostDriveToolTip");
						break;
					// These names need no forwarding; any other name is only logged at debug
					// level.
					case "CurrecyCostPerDistanceUnit":
					case "CurrencyCostPerTimeUnit":
					case "CancelCommand":
					case "SaveCommand":
						break;
					default:
						Global.Logger.MessageDebug("<ClientTariffEditViewModel::TariffOnPropertyChanged> Неизвестный TariffOnPropertyChanged: " +
						                           _propertyChangedEventArgs.PropertyName);
						break;
				}
			}
			catch (ArgumentOutOfRangeException)
			{
			}
			catch (Exception e)
			{
				// ArgumentOutOfRangeException is dropped silently above; any other exception is
				// logged with its message and stack trace, and the handler returns normally.
				Global.Logger.MessageError("<ClientTariffEditViewModel::TariffOnPropertyChanged> " + e.Message);
				Global.Logger.MessageDebug(e.StackTrace);
			}
		}

		public bool IsReadOnly => !Tariff.IsEditable;

		private string _prepay = "0";

		public string Prepay
		{
			get => _prepay;
			// Unparsable text is not stored. The field falls back to the model value, or to that
			// value with a leading space when it already shows it, so the raised text differs from
			// what the field held.
			set
			{
				if (IsNotValidDouble(value))
				{
					_prepay = _prepay != PrepayD.ToString() ? _prepay = PrepayD.ToString() : _prepay = " " + PrepayD;
					OnPropertyChanged("Prepay");
				}
				else
				{
					_prepay = value;
					// Valid text is kept as typed but reaches the model only when neither its
					// first comma nor its first dot is the last character, so "12." stays text
					// until more digits follow. Empty text gives IndexOf -1, equal to Length - 1,
					// and is never passed on.
					if (value.IndexOf(",") != value.Length - 1 &&
					    value.IndexOf(".") != value.Length - 1)
						PrepayD = StrToDouble(value);
				}
			}
		}

		public double PrepayD
		{
			get => Tariff.Prepay;
			// Saves the previous model value for TariffOnPropertyChanged before writing;
			// Math.Round uses banker's rounding to two places, e.g. 12.3456 becomes 12.35.
			set
			{
				_lastChangedValue = Tariff.Prepay;
				Tariff.Prepay = Math.Round(value, 2);
			}
		}

		private string _prepaidDistance = "0";

		public string PrepaidDistance
		{
			get => _prepaidDistance;
			set
			{
				// Same check-then-parse pattern as Prepay, here and in the other text properties.
				if (IsNotValidDouble(value))
				{
					_prepaidDistance = _prepaidDistance != PrepaidDistanceD.ToString()
						                   ? _prepaidDistance = PrepaidDistanceD.ToString()
						                   : _prepaidDistance = " " + PrepaidDistanceD;
					OnPropertyChanged("PrepaidDistance");
				}
				else
				{
					_prepaidDistance = value;
					if (value.IndexOf(",") != value.Length - 1 &&
					    value.IndexOf(".") != value.Length - 1)
						PrepaidDistanceD = StrToDouble(value);
				}
			}
		}

		public double PrepaidDistanceD
		{
			get => Tariff.PrepaidDistance;
			set
			{
				_lastChangedValue = Tariff.PrepaidDistance;
				Tariff.PrepaidDistance = Math.Round(value, 2);
			}
		}


		private string _prepaidTime = "0";

		public string PrepaidTime
		{
			get => _prepaidTime;
			set
			{
				if (IsNotValidDouble(value))
				{
					_prepaidTime = _prepaidTime != PrepaidTimeD.ToString()
						               ? _prepaidTime = PrepaidTimeD.ToString()
						               : _prepaidTime = " " + PrepaidTimeD;
					OnPropertyChanged("PrepaidTime");
				}
				else
				{
					_prepaidTime = value;
					if (value.IndexOf(",") != value.Length - 1 &&
					    value.IndexOf(".") != value.Length - 1)
						PrepaidTimeD = StrToDouble(value);
				}
			}
		}


		public double PrepaidTimeD
		{
			get => Tariff.PrepaidTime;
			set
			{
				_lastChangedValue = Tariff.PrepaidTime;
				Tariff.PrepaidTime = Math.Round(value, 2);
			}
		}

		public bool PrepaidIsLinked
		{
			get => Tariff.PrepaidIsLinked;
			set
			{
				Tariff.PrepaidIsLinked = value;
				OnPropertyChanged("PrepaidIsLinked");
			}
		}

		private string _costPerDistanceUnit = "0";

		public string CostPerDistanceUnit
		{
			get => _costPerDistanceUnit;
			set
			{
				if (IsNotValidDouble(value))
				{
					_costPerDistanceUnit = _costPerDistanceUnit != CostPerDistanceUnitD.ToString()
						                       ? _costPerDistanceUnit = CostPerDistanceUnitD.ToString()
						                       : _costPerDistanceUnit = " " + CostPerDistanceUnitD;
					OnPropertyChanged("CostPerDistanceUnit");
				}
				else
				{
					_costPerDistanceUnit = value;
					if (value.IndexOf(",") != value.Length - 1 &&
					    value.IndexOf(".") != value.Length - 1)
						CostPerDistanceUnitD = StrToDouble(value);
				}
			}
		}

		public double CostPerDistanceUnitD
		{
			get => Tariff.CostPerDistanceUnit;
			set
			{
				_lastChangedValue = Tariff.CostPerDistanceUnit;
				Tariff.CostPerDistanceUnit = Math.Round(value, 2);
			}
		}

		public double CostPerTimeUnitD
		{
			get => Tariff.CostPerTimeUnit;
			set
			{
				_lastChangedValue = Tariff.CostPerTimeUnit;
				Tariff.CostPerTimeUnit = Math.Round(value, 2);
			}
		}

		private string _costPerTimeUnit = "0";

		public string CostPerTimeUnit
		{
			get => _costPerTimeUnit;
			set
			{
				if (IsNotValidDouble(value))
				{
					_costPerTimeUnit = _costPerTimeUnit != CostPerTimeUnitD.ToString()
						                   ? _costPerTimeUnit = CostPerTimeUnitD.ToString()
						                   : _costPerTimeUnit = " " + CostPerTimeUnitD;
					OnPropertyChanged("CostPerTimeUnit");
				}
				else
				{
					_costPerTimeUnit = value;
					if (value.IndexOf(",") != value.Length - 1 &&
					    value.IndexOf(".") != value.Length - 1)
						CostPerTimeUnitD = StrToDouble(value);
				}
			}
		}

		public bool? PrelimСostСalc
		{
			get => Tariff.PrelimСostСalc;
			set
			{
				// Only true is stored; false and null both set the model value to null.
				if (value != null)
				{
					if (value.Value)
						Tariff.PrelimСostСalc = value;
					else
						Tariff.PrelimСostСalc = null;
				}
				else
					Tariff.PrelimСostСalc = null;
				OnPropertyChanged("PrelimСostСalc");
			}
		}

		public string TypeCostDriveToolTip => Tariff.TypeCostDriveToolTip;

		public int? TypeCostDrive
		{
			get => Tariff.TypeCostDrive;
			set
			{
				Tariff.TypeCostDrive = value;
				OnPropertyChanged("TypeCostDrive");
			}
		}

		public string TypeCostDriveImage => Tariff.TypeCostDriveImage;

		public bool IsDisableDriverCheckEditing
		{
			get => Tariff.IsDisableDriverCheckEditing;
			set
			{
				Tariff.IsDisableDriverCheckEditing = value;
				OnPropertyChanged("IsDisableDriverCheckEditing");
			}
		}


		public bool CostPerUnitIsLinked
		{
			get => Tariff.CostPerUnitIsLinked;
			set
			{
				Tariff.CostPerUnitIsLinked = value;
				OnPropertyChanged("CostPerUnitIsLinked");
			}
		}

		private string _costPerDowntimeUnit = "0";

		public string CostPerDowntimeUnit
		{
			get => _costPerDowntimeUnit;
			set
			{
				if (IsNotValidDouble(value))
				{
					_costPerDowntimeUnit = _costPerDowntimeUnit != CostPerDowntimeUnitD.ToString()
						                       ? _costPerDowntimeUnit = CostPerDowntimeUnitD.ToString()
						                       : _costPerDowntimeUnit = " " + CostPerDowntimeUnitD;
					OnPropertyChanged("CostPerDowntimeUnit");
				}
				else
				{
					_costPerDowntimeUnit = value;
					if (value.IndexOf(",") != value.Length - 1 &&
					    value.IndexOf(".") != value.Length - 1)
						CostPerDowntimeUnitD = StrToDouble(value);
				}
			}
		}

		public double CostPerDowntimeUnitD
		{
			get => Tariff.CostPerDowntimeUnit;
			set
			{
				_lastChangedValue = Tariff.CostPerDowntimeUnit;
				Tariff.CostPerDowntimeUnit = Math.Round(value, 2);
			}
		}

		public int CostPrecision
		{
			get
			{
				// Maps the model's rounding step to a 1-based index: 0.01→1, 0.1→2, 1→3, 10→4,
				// 50→5, 100→6. Any other step also reports 3, the same as step 1.
				if (Math.Abs(Tariff.ClientTariff.CostPrecision - 0.01) < Epsilon)
					return 1;
				if (Math.Abs(Tariff.ClientTariff.CostPrecision - 0.1) < Epsilon)
					return 2;
				if (Math.Abs(Tariff.ClientTariff.CostPrecision - 1) < Epsilon)
					return 3;
				if (Math.Abs(Tariff.ClientTariff.CostPrecision - 10) < Epsilon)
					return 4;
				if (Math.Abs(Tariff.ClientTariff.CostPrecision - 50) < Epsilon)
					return 5;
				if (Math.Abs(Tariff.ClientTariff.CostPrecision - 100) < Epsilon)
					return 6;
				return 3;
			}
			set
			{
				// Inverse mapping; an index outside 1 to 6 keeps the default step of 1.
				double val = 1;
				switch (value)
				{
					case 1:
						val = 0.01;
						break;
					case 2:
						val = 0.1;
						break;
					case 3:
						val = 1;
						break;
					case 4:
						val = 10;
						break;
					case 5:
						val = 50;
						break;
					case 6:
						val = 100;
						break;
				}

				Tariff.ClientTariff.CostPrecision = val;
				OnPropertyChanged("CostPrecision");
				// A cost that is not a whole multiple of the new step is snapped to the nearest
				// multiple through its D setter, which also rounds to two decimals and records
				// _lastChangedValue. A value already on the step only has its text re-raised. E.g.
				// step 50 and Prepay 130: 130/50 = 2.6, fraction 0.6 ≥ Epsilon, Math.Round gives
				// 3, so Prepay becomes 150.
				if (PrepayD / tariff.ClientTariff.CostPrecision -
				    Math.Floor(PrepayD / tariff.ClientTariff.CostPrecision) >= Epsilon)
					PrepayD = Math.Round(PrepayD / tariff.ClientTariff.CostPrecision) *
					          tariff.ClientTariff.CostPrecision;
				else
				{
					OnPropertyChanged("Prepay");
				}

				// Same snapping for the per-time, per-distance and downtime costs, in that order.
				if (CostPerTimeUnitD / tariff.ClientTariff.CostPrecision -
				    Math.Floor(CostPerTimeUnitD / tariff.ClientTariff.CostPrecision) >= Epsilon)
					CostPerTimeUnitD = Math.Round(CostPerTimeUnitD / tariff.ClientTariff.CostPrecision) *
					                   tariff.ClientTariff.CostPrecision;
				else
				{
					OnPropertyChanged("CostPerTimeUnit");
				}

				if (CostPerDistanceUnitD / tariff.ClientTariff.CostPrecision -
				    Math.Floor(CostPerDistanceUnitD / tariff.ClientTariff.CostPrecision) >= Epsilon)
					CostPerDistanceUnitD = Math.Round(CostPerDistanceUnitD / tariff.ClientTariff.CostPrecision) *
					                       tariff.ClientTariff.CostPrecision;
				else
				{
					OnPropertyChanged("CostPerDistanceUnit");
				}

				if (CostPerDowntimeUnitD / tariff.ClientTariff.CostPrecision -
				    Math.Floor(CostPerDowntimeUnitD / tariff.ClientTariff.CostPrecision) >= Epsilon)
					CostPerDowntimeUnitD = Math.Round(CostPerDowntimeUnitD / tariff.ClientTariff.CostPrecision) *
					                       tariff.ClientTariff.CostPrecision;
				else
				{
					OnPropertyChanged("CostPerDowntimeUnit");
				}
			}
		}

		public int DurationPrecision
		{
			get
			{
				// Step 1 maps to index 1 and step 10 to index 2; any other step reports 1.
				if (Tariff.ClientTariff.DurationPrecision == 1)
					return 1;
				if (Tariff.ClientTariff.DurationPrecision == 10)
					return 2;
				return 1;
			}
			set
			{
				// Index 2 selects step 10 and anything else selects 1. Only prepaid time is then
				// snapped, e.g. step 10 and 25: 2.5 rounds to 2 under banker's rounding, giving
				// 20.
				int val = 1;
				switch (value)
				{
					case 1:
						val = 1;
						break;
					case 2:
						val = 10;
						break;
				}

				Tariff.ClientTariff.DurationPrecision = val;
				OnPropertyChanged("DurationPrecision");
				if (PrepaidTimeD / tariff.ClientTariff.DurationPrecision -
				    Math.Floor(PrepaidTimeD / tariff.ClientTariff.DurationPrecision) >= Epsilon)
					PrepaidTimeD = Math.Round(PrepaidTimeD / tariff.ClientTariff.DurationPrecision) *
					               tariff.ClientTariff.DurationPrecision;
				else
				{
					OnPropertyChanged("PrepaidTime");
				}
			}
		}

		public string ClientTariffId => Tariff.ClientTariffId;
		public ICommand SaveCommand => Tariff.SaveCommand;
		public ICommand CancelCommand => Tariff.CancelCommand;

		public ClientTariffEditViewModel()
		{
			// Assigning through the Tariff setter subscribes to the model and fills the text
			// fields.
			Tariff = new TariffModel();
		}

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string _propertyName)
		{
			// Copying the event to a local before the null check means an unsubscribe between the
			// check and the call cannot leave a null delegate to invoke.
			var handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(_propertyName));
		}
		#endregion

		#region IDataErrorInfo

		public string this[string columnName]
		{
			get
			{
				// Returns an empty string when the field is valid or its name is not handled,
				// otherwise a message. Reading it has side effects: blank text in a checked field
				// is rewritten to "0" through its setter, and the model value is set to 0.
				string result = string.Empty;
				switch (columnName)
				{
					case "Prepay":
						if (string.IsNullOrWhiteSpace(Prepay))
						{
							Prepay = "0";
							Tariff.Prepay = 0d;
						}

						// Checks stop at the first failure: unparsable text, then a negative
						// value.
						if (IsNotValidDouble(Prepay))
						{
							result = "Невозможно преобразовать '" + Prepay + "' в число";
							break;
						}

						if (PrepayD < 0)
						{
							result = "Сумма должна быть больше 0";
						}

						break;
					case "PrepaidDistance":
						if (string.IsNullOrWhiteSpace(PrepaidDistance))
						{
							PrepaidDistance = "0";
							Tariff.PrepaidDistance = 0d;
						}

						if (IsNotValidDouble(PrepaidDistance))
						{
							result = "Невозможно преобразовать '" + PrepaidDistance + "' в число";
							break;
						}

						if (PrepaidDistanceD < 0)
						{
							result = "Расстояние должна быть больше 0";
							break;
						}

						// Prepaid distance must be a multiple of 0.1. The quotient is rounded to
						// four places first so binary error does not count: 2.3/0.1 =
						// 22.999999999999996 rounds to 23.0 and passes, while 2.35 gives 23.5 and
						// fails.
						if (Math.Round(PrepaidDistanceD / 0.1, 4) - Math.Floor(Math.Round(PrepaidDistanceD / 0.1, 4)) >=
						    Epsilon)
						{
							result = "Расстояние должно быть кратно 100 метрам";
						}

						break;
					// Prepaid time is only checked for parsing; negative values pass.
					case "PrepaidTime":
						if (string.IsNullOrWhiteSpace(PrepaidTime))
						{
							PrepaidTime = "0";
							Tariff.PrepaidTime = 0d;
						}

						if (IsNotValidDouble(PrepaidTime))
						{
							result = "Невозможно преобразовать '" + PrepaidTime + "' в число";
							break;
						}

						break;
					case "CostPerTimeUnit":
						if (string.IsNullOrWhiteSpace(CostPerTimeUnit))
						{
							CostPerTimeUnit = "0";
							Tariff.CostPerTimeUnit = 0d;
						}

						if (IsNotValidDouble(CostPerTimeUnit))
						{
							result = "Невозможно преобразовать '" + CostPerTimeUnit + "' в число";
							break;
						}

						if (CostPerTimeUnitD < 0)
						{
							result = "Сумма должна быть больше 0";
						}

						break;
					case "CostPerDistanceUnit":
						if (string.IsNullOrWhiteSpace(CostPerDistanceUnit))
						{
							CostPerDistanceUnit = "0";
							Tariff.CostPerDistanceUnit = 0d;
						}

						if (IsNotValidDouble(CostPerDistanceUnit))
						{
							result = "Невозможно преобразовать '" + CostPerDistanceUnit + "' в число";
							break;
						}

						if (CostPerDistanceUnitD < 0)
						{
							result = "Сумма должна быть больше 0";
						}

						break;
					case "CostPerDowntimeUnit":
						if (string.IsNullOrWhiteSpace(CostPerDowntimeUnit))
						{
							CostPerDowntimeUnit = "0";
							Tariff.CostPerDowntimeUnit = 0d;
						}

						if (IsNotValidDouble(CostPerDowntimeUnit))
						{
							result = "Невозможно преобразовать '" + CostPerDowntimeUnit + "' в число";
						}
						else if (CostPerDowntimeUnitD < 0)
						{
							result = "Сумма должна быть больше 0";
						}

						break;
				}

				return result;
			}
		}

		#endregion

		private static bool IsNotValidDouble(string param)
		{
			// Empty text counts as valid. Dots become commas before double.TryParse runs under the
			// current culture, so the outcome depends on that culture's separators. TryParse's
			// default style allows leading and trailing white space, so the " 5" form made by the
			// space toggling still passes.
			if (param == "") return false;

			param = param.Replace(".", ",");
			double result;
			return !double.TryParse(param, out result);
		}

		private double StrToDouble(string val)
		{
			// Both separators become the current culture's decimal separator, then line breaks and
			// spaces are removed, e.g. " 1.5" becomes "1,5" under a comma culture and parses to
			// 1.5. Text that still fails to parse, such as "1.2.3", yields 0.
			val = val.Replace(",", ".").Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			val = val.Replace("\r", "");
			val = val.Replace("\n", "");
			val = val.Replace(" ", "");

			double result;
			if (double.TryParse(val, out result))
				return result;
			return 0;
		}

		/// <summary>
		/// 	Возвращает true, если значение не кратно делителю.
		/// </summary>
		public static bool IsMultiple(double value, double divider)
		{
			var remainder = value % divider;
			// A plain floating remainder below 0.0099 is used as it is.
			if (remainder >= 0.0099)
			{
				try
				{
					// A larger remainder is recomputed on integers. r is ten raised to the length
					// of the divider's invariant text minus the index of a comma in it. Invariant
					// text has no comma, so IndexOf gives -1: divider 0.1 ("0.1", length 3) gets r
					// = 10^4 and div1 = 1000.
					var r = (int) Math.Pow(10,
						divider.ToString(CultureInfo.InvariantCulture).Length -
						divider.ToString(CultureInfo.InvariantCulture).IndexOf(",", StringComparison.Ordinal));
					// множитель
					var div1 = (int) (divider * r); // округление до целого
					var s = value.ToString(CultureInfo.InvariantCulture);
					s = s.Replace('.', ',');
					var x = Convert.ToDouble(s);
					var multiple = x * r;
					var y = Math.Round(multiple);
					remainder = Math.Round(y % div1, 4);
				}
				catch (Exception ex)
				{
					// On any exception the plain remainder from the first step decides the result.
					Global.Logger.MessageError("<WPF::ClientTarifEditViewModel::IsMultiple> " + ex.Message);
				}
			}

			return remainder >= Epsilon;
		}
		public string Error
		{
			get;
			private set;
		}

		private string CurrencySign
		{
			get
			{
				// When this VersionControl check reports IsNotValid, a fixed sign is used.
				// Otherwise the sign comes from the tariff's currency, or is empty when the tariff
				// has no currency.
				if (VersionControl.CYVADEX_3870.IsNotValid(null))
					return "р.";
				if (Tariff.Currency != null)
				{
					return Tariff.Currency.Sign;
				}

				return "";
			}
		}


		public string LabelPrepayDist
		{
			get
			{
				// The same check picks either a fixed caption or one built from the tariff's
				// distance unit short name; with no tariff the unit part is empty.
				if (VersionControl.CYVADEX_3870.IsNotValid(null))
					return "Включено, км";
				var name = "";
				if (Tariff != null)
				{
					name = Tariff.DistUnitShortName;
				}

				return "Включено, " + name;
			}
		}

		/// <summary>
		/// These labels are only recomputed when Tariff is replaced, since only its setter raises
		/// their names.
		/// </summary>
		public string LabelPrepay => "Минималка, " + CurrencySign;


		public string LabelCostPerDistanceUnit => "Километр, " + CurrencySign;


		public string LabelCostPerTimeUnit => "Минута, " + CurrencySign;


		public string LabelCostPerDowntimeUnit => "Простой, " + CurrencySign + "/мин";
	}
}
