/*
 * Holds the car model reference list that ListCollection shares, and adds static helpers over it:
 * filtering by brand, checking fields, detecting changes against the stored copy, and sending
 * class changes to the server. Static entry points fetch the shared instance with Get and forward
 * to underscore-prefixed instance methods, so all callers work on the same collection. Change
 * detection compares an edited CarModel with the stored item that has the same Id. Update relies
 * on that comparison to decide whether a set or an unset class command is sent. Subscribe empties
 * the collection and asks the server for car model reference data.
 */
using System;
using System.Collections.Generic;
using cyvadex.core.Data;
using localize = LocalizationStrings;
using cyvadex.core.Interfaces;
using cyvadex.core.Enums;
using cyvadex.core.Commands;
using cyvadex.core.Utils;

namespace cyvadex.core.Storages
{
    public class ListCarModel : ListBase<CarModel>, IReference
    {
        /// <summary>
        /// Returns the collection-wide instance rather than a new one, so every static helper here
        /// reads and changes the same items.
        /// </summary>
        public static ListCarModel Get()
        {
            return ListCollection.Instance.Get().CarModelList;
        }

        /// <summary>
        /// Prefixes each log line with the class name so messages from the storage classes can be
        /// told apart.
        /// </summary>
        private void Debug(int _iDebugLevel, string _sText)
        {
            Global.Logger.MessageDebug(_iDebugLevel, "class ListCarModel: " + _sText);
        }

        /// <summary>
        /// Logs at level 1 and then throws a plain Exception with the same text, so a call to Error
        /// always leaves the caller by exception.
        /// </summary>
        private void Error(string _sText)
        {
            Debug(1, _sText);
            throw new Exception(_sText);
        }

        //--------------------------------

        public static List<CarModel> FindAll(EnumCarModelProperties _etProp, object _oData)
        {
            // _oData must not be null, since ToString is called on it. An empty text means no
            // filter: a copy of the whole list is returned, so callers can change the result
            // without touching the storage.
            if (_oData.ToString().Length == 0)
                return new List<CarModel>(Get());

            List<CarModel> lisRet = new List<CarModel>();
            foreach (CarModel stItem in Get())
            {
                bool bIsAdd = false;

                // Only BrandId is matched; for any other property bIsAdd stays false and the
                // result is empty. For BrandId, _oData must be a string or the cast throws; for
                // example, "7" keeps exactly the models whose BrandId is "7".
                switch (_etProp)
                {
                    case EnumCarModelProperties.BrandId:
                        bIsAdd = stItem.BrandId == (string)_oData;
                        break;
                }
                if (bIsAdd)
                    lisRet.Add(stItem);
            }
            return lisRet;
        }

        //--------------------------------

        public static void Update(CarModel _stCarModel)
        {
            // Forwards to the shared instance; any exception raised there, including access
            // denial, reaches the caller.
            Get()._Update(_stCarModel);
        }

        private void _Update(CarModel _stCarModel)
        {
            Debug(5, "exec: Update");

            // Access is checked before anything else, and Error throws, so a user without
            // CAR_PROPERTY_UPDATE gets an exception and no command is sent.
            if (!Data.Access.CheckAction(EnumDBAction.CAR_PROPERTY_UPDATE))
            {
                Error("Car model " + localize.CommonStrings.ACCESS_DENIED);
                return;
            }

            // An item without an Id has no stored copy to compare with, so nothing is sent for it.
            if (String.IsNullOrEmpty(_stCarModel.Id))
                return; // new item and not changed

            try
            {
                // Only a class change is sent to the server here; other edited fields are not
                // pushed by this method. The comparison looks up the stored copy by Id, so that
                // copy must exist in the list.
                if (IsModifyProperty(_stCarModel, EnumCarModelProperties.ClassId))
                {
                    // меняем класс

                    if (_stCarModel.CarClassId != null)
                    {
                        // A class is set when CarClassId holds a value (its Value is read, so the
                        // field is nullable); clearing it to null sends the unset command instead.
                        PCSetLocalCarClass cmd = new PCSetLocalCarClass
                        {
                            CarModelId = _stCarModel.Id,
                            CarClassId = _stCarModel.CarClassId.Value
                        };
                        JsonCommandResult stR;
                        int iRetCode = Global.Commander.action(cmd, true, out stR);
                        // A non-zero code becomes an InternalException with its sign flipped, so 3
                        // is raised as -3, and the command result is attached.
                        if (iRetCode != 0)
                            throw new InternalException(-iRetCode, stR);
                    }
                    else
                    {
                        PCUnsetLocalCarClass cmd = new PCUnsetLocalCarClass
                        {
                            CarModelId = _stCarModel.Id
                        };
                        JsonCommandResult stR;
                        int iRetCode = Global.Commander.action(cmd, true, out stR);
                        if (iRetCode != 0)
                            throw new InternalException(-iRetCode, stR);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs at level 5 and rethrows with throw; so the original exception and its stack
                // trace reach the caller.
                Debug(5, "Update :" + ex.Message);
                throw;
            }

        }

        public static bool IsCorrectProperty(CarModel _stCarModel, EnumCarModelProperties _etCarModelProp)
        {
            return Get()._IsCorrectProperty(_stCarModel, _etCarModelProp);
        }

        /// <summary>
        /// Returns true unless the chosen field fails its rule. ClassId and any unlisted property
        /// always pass, so a model without a class is valid. String fields are read through Length,
        /// so a null value throws instead of returning false.
        /// </summary>
        public bool _IsCorrectProperty(CarModel _stCarModel, EnumCarModelProperties _etCarModelProp)
        {
            bool bRet = true;
            switch (_etCarModelProp)
            {
                case EnumCarModelProperties.Name:
                    bRet = _stCarModel.Name.Length > 0;
                    break;
                case EnumCarModelProperties.ShortName:
                    bRet = _stCarModel.ShortName.Length > 0;
                    break;
                case EnumCarModelProperties.BrandId:
                    bRet = _stCarModel.BrandId.Length > 0;
                    break;
                case EnumCarModelProperties.TypeId:
                    bRet = _stCarModel.TypeId.Length > 0;
                    break;
                case EnumCarModelProperties.ClassId:
                    break;
                case EnumCarModelProperties.CarNameType:
                    // The name type is valid only as one of the texts "1", "2" or "3"; "4", "" or
                    // null give false.
                    bRet = _stCarModel.CarNameTypeId == "1" || _stCarModel.CarNameTypeId == "2" || _stCarModel.CarNameTypeId == "3";
                    break;
                case EnumCarModelProperties.CategoryId:
                    bRet = _stCarModel.CategoryId.Length > 0;
                    break;
                default:
                    break;
            }// switch
            return bRet;
        }

        public static bool IsCorrectProperty(CarModel _stCarModel)
        {
            // Checks the fields in a fixed order and stops at the first one that fails, so later
            // fields are not examined; true means all seven rules passed.
            if (!IsCorrectProperty(_stCarModel, EnumCarModelProperties.Name)) return false;
            if (!IsCorrectProperty(_stCarModel, EnumCarModelProperties.ShortName)) return false;
            if (!IsCorrectProperty(_stCarModel, EnumCarModelProperties.BrandId)) return false;
            if (!IsCorrectProperty(_stCarModel, EnumCarModelProperties.TypeId)) return false;
            if (!IsCorrectProperty(_stCarModel, EnumCarModelProperties.ClassId)) return false;
            if (!IsCorrectProperty(_stCarModel, EnumCarModelProperties.CarNameType)) return false;
            if (!IsCorrectProperty(_stCarModel, EnumCarModelProperties.CategoryId)) return false;

            return true;
        }

        public static bool IsModifyProperty(CarModel stCarModel, CarModel _stCarModel, EnumCarModelProperties _etCarModelProp)
        {
            return Get()._IsModifyProperty(stCarModel, _stCarModel, _etCarModelProp);
        }

        public static bool IsModifyProperty(CarModel _stCarModel, EnumCarModelProperties _etCarModelProp)
        {
            // Passing null makes the instance method look up the stored copy by the edited item's
            // Id.
            return Get()._IsModifyProperty(null, _stCarModel, _etCarModelProp);
        }

        public bool _IsModifyProperty(CarModel stCarModel, CarModel _stCarModel, EnumCarModelProperties _etCarModelProp)
        {
            // Without an explicit original, the stored item with the same Id is used. If none is
            // found, the property reads below dereference null and throw, so callers must make
            // sure the item exists, as IsModifyProperty(CarModel) does.
            if (stCarModel == null)
            {
                stCarModel = Find(_stCarModel.Id);
            }
            bool bRet = false;
            switch (_etCarModelProp)
            {
                case EnumCarModelProperties.Id:
                    bRet = _stCarModel.Id != stCarModel.Id;
                    break;
                case EnumCarModelProperties.Name:
                    bRet = _stCarModel.Name != stCarModel.Name;
                    break;
                case EnumCarModelProperties.ShortName:
                    bRet = _stCarModel.ShortName != stCarModel.ShortName;
                    break;
                case EnumCarModelProperties.BrandId:
                    bRet = _stCarModel.BrandId != stCarModel.BrandId;
                    break;
                case EnumCarModelProperties.TypeId:
                    bRet = _stCarModel.TypeId != stCarModel.TypeId;
                    break;
                case EnumCarModelProperties.ClassId:
                    // CarClassId is compared by value; null against a value counts as a change.
                    bRet = _stCarModel.CarClassId != stCarModel.CarClassId;
                    break;
                case EnumCarModelProperties.CarNameType:
                    bRet = _stCarModel.CarNameTypeId != stCarModel.CarNameTypeId;
                    break;
                case EnumCarModelProperties.CategoryId:
                    bRet = _stCarModel.CategoryId != stCarModel.CategoryId;
                    break;
                case EnumCarModelProperties.Pic:
                    // When both pictures are null there is no change. One missing picture, or two
                    // of different lengths, counts as a change. Equal non-empty lengths fall
                    // through to a byte-by-byte scan that stops at the first difference: {1,2,3}
                    // against {1,2,4} is a change found at index 2. Two empty arrays count as
                    // unchanged.
                    if (_stCarModel.Pic != null || stCarModel.Pic != null)
                    {
                        bRet = (_stCarModel.Pic == null && stCarModel.Pic != null) ||
                            (_stCarModel.Pic != null && stCarModel.Pic == null) ||
                            (_stCarModel.Pic != null && stCarModel.Pic != null && _stCarModel.Pic.Length != stCarModel.Pic.Length);
                        if (!bRet)
                            if (_stCarModel.Pic != null && stCarModel.Pic != null && _stCarModel.Pic.Length > 0)
                            {
                                Byte[] val1 = _stCarModel.Pic;
                                Byte[] val2 = stCarModel.Pic;

                                long iLen = _stCarModel.Pic.Length;
                                // The loop bound comes from the edited picture; both arrays have
                                // that length, as checked above.
                                for (int i = 0; i < iLen; i++)
                                    if (val1[i] != val2[i])
                                    {
                                        bRet = true;
                                        break;
                                    }
                            }
                    }
                    break;
                default:
                    break;
            } // switch
            return bRet;
        }

        public static bool IsModifyProperty(CarModel _stCarModel)
        {
            // An Id with no stored item is treated as new and therefore modified; this also keeps
            // the per-field calls from reading a null original.
            CarModel stCarModel = Get().Find(_stCarModel.Id);
            if (stCarModel == null)
                return true; // new item

            // Each field is compared against the stored copy found above, and the first difference
            // returns true, so the picture scan runs only when all other fields are equal.
            if (IsModifyProperty(stCarModel, _stCarModel, EnumCarModelProperties.Id)) return true;
            if (IsModifyProperty(stCarModel, _stCarModel, EnumCarModelProperties.Name)) return true;
            if (IsModifyProperty(stCarModel, _stCarModel, EnumCarModelProperties.ShortName)) return true;
            if (IsModifyProperty(stCarModel, _stCarModel, EnumCarModelProperties.BrandId)) return true;
            if (IsModifyProperty(stCarModel, _stCarModel, EnumCarModelProperties.TypeId)) return true;
            if (IsModifyProperty(stCarModel, _stCarModel, EnumCarModelProperties.ClassId)) return true;
            if (IsModifyProperty(stCarModel, _stCarModel, EnumCarModelProperties.CarNameType)) return true;
            if (IsModifyProperty(stCarModel, _stCarModel, EnumCarModelProperties.CategoryId)) return true;
            if (IsModifyProperty(stCarModel, _stCarModel, EnumCarModelProperties.Pic)) return true;

            return false;
        }

        public void Subscribe()
        {
            // The shared list is emptied before the request, so after a failed request it stays
            // empty rather than holding old models.
            Get().RemoveAll();
            CommanderResult stRes = new PCGetReference(JsonReferenceType.CarModel).Send(null);
            // A non-zero status is reported as a connection error with the localized text; the
            // status value itself is not kept.
            if (stRes.ResultStatusCode != 0)
                throw new Exception(localize.CommonStrings.ERROR_CONNECTION);
        }

    }//class
}
