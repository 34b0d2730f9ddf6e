/*
 * Edits one PDAProfile through the base change tracking: setters write into CurrentState by
 * property name and then notify the form. Nothing here persists data. Save only drops the
 * snapshot, which makes the edits the new baseline, and Clear rolls back to the snapshot.
 * FillLists has nothing to load. The getters return non-nullable types, so nullable model values
 * appear as sentinels: DateTime.MinValue, Int32.MinValue and PhoneTypeEnum.PhoneTypeUnexpected.
 */
using cyvadex.core.Data;
using cyvadex.core.Storages;
using System;
using System.Windows;
using wpf_project.core.utils;
using wpf_project.Enums;
using wpf_project.Models;

namespace wpf_project.ViewModels
{
    public class PDAProfilePropertiesViewModel : PropertiesViewModel<PDAProfile>
    {
        public PDAProfilePropertiesViewModel()
            : base()
        { }

        protected override void FillLists()
        {
        }

        protected override void Save()
        {
            // After this call IsChanged is false. SaveCommand and ClearCommand then report that
            // they cannot run, and a later Clear has nothing to return to.
            DropHistory();
        }

        protected override void Clear()
        {
            Rollback();
        }

        #region Загружаемые свойства

        #region Категория 1

        public String OrganizationId
        {
            get { return CurrentState.OrganizationId; }
            set {
                ChangeProperty( "OrganizationId", value );
                NotifyPropertyChanged( "OrganizationId" );
            }
        }

        public String IMEI
        {
            get { return CurrentState.IMEI; }
            set
            {
                ChangeProperty( "IMEI", value );
                NotifyPropertyChanged( "IMEI" );
            }
        }

        public String DeviceId
        {
            get { return CurrentState.DeviceId; }
            set
            {
                ChangeProperty( "DeviceId", value );
                NotifyPropertyChanged( "DeviceId" );
            }
        }

        public String PhoneNumber
        {
            get { return CurrentState.PhoneNumber; }
            set
            {
                ChangeProperty( "PhoneNumber", value );
                NotifyPropertyChanged( "PhoneNumber" );
            }
        }


        public String PhoneId
        {
            get { return CurrentState.PhoneId; }
            set
            {
                ChangeProperty( "PhoneId", value );
                NotifyPropertyChanged( "PhoneId" );
            }
        }

        public String PDAProfileAlias
        {
            get { return CurrentState.PDAProfileAlias; }
            set
            {
                ChangeProperty( "PDAProfileAlias", value );
                NotifyPropertyChanged( "PDAProfileAlias" );
            }
        }

        public PhoneTypeEnum PDAPhoneType
        {
            get { 
                // Converts the stored numeric id to the enum. For example, PDAPhoneTypeId 2
                // becomes the string "2", which TryParse accepts as a numeric string and turns
                // into (PhoneTypeEnum)2, even if no member has that value. Null yields
                // PhoneTypeUnexpected.
                if ( !CurrentState.PDAPhoneTypeId.HasValue )
                {
                    return PhoneTypeEnum.PhoneTypeUnexpected;
                }

                PhoneTypeEnum pte = PhoneTypeEnum.PhoneTypeUnexpected;
                if ( Enum.TryParse<PhoneTypeEnum>( CurrentState.PDAPhoneTypeId.ToString(), out pte ) )
                {
                    return pte;
                }

                return PhoneTypeEnum.PhoneTypeUnexpected;
            }
            set
            {
                // The enum is stored as a byte under the model's name PDAPhoneTypeId, but the
                // notification uses PDAPhoneType, the name this view model exposes to the form.
                ChangeProperty( "PDAPhoneTypeId", (byte)value );
                NotifyPropertyChanged( "PDAPhoneType" );
            }
        }

        #endregion Категория 1

        #region Категория 2

        /// <summary>
        /// This property is write-only. The form cannot read it back, and ChangeProperty does
        /// nothing unless PDAProfile has a property with exactly this name.
        /// </summary>
        public String CreateDateString
        {
            set
            {
                ChangeProperty( "CreateDateString", value );
                NotifyPropertyChanged( "CreateDateString" );
            }
        }

        public String Model
        {
            get { return CurrentState.Model; }
            set
            {
                ChangeProperty( "Model", value );
                NotifyPropertyChanged( "Model" );
            }
        }

        public DateTime CreateDate
        {
            // An absent date reads as DateTime.MinValue. Writing that value back stores the date
            // itself, not null.
            get {
                // Если возвращать null, список перестаёт обновляться! Приховодится явно возвражать число :-(
                return CurrentState.CreateDate.HasValue ? (DateTime)CurrentState.CreateDate : DateTime.MinValue;
            }
            set
            {
                ChangeProperty( "CreateDate", value );
                NotifyPropertyChanged( "CreateDate" );
            }
        }

        public Int32 cid
        {
            // Same sentinel scheme: a null cid reads as Int32.MinValue.
            get {
                // Если возвращать null, список перестаёт обновляться! Приховодится явно возвражать число :-(
                return CurrentState.cid.HasValue ? (Int32) CurrentState.cid : Int32.MinValue;
            }
            set
            {
                ChangeProperty( "cid", value );
                NotifyPropertyChanged( "cid" );
            }
        }

        #endregion Категория 2

        #endregion Загружаемые свойства
    }
}
