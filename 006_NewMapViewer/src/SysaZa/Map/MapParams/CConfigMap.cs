/*
 * Holds the map display settings and keeps them in the current user's registry.
 * LoadFromRegAndCorrectParams starts with all flags on, reads the three flags from the ConfigParam
 * bitmask and the last map ID, and writes the settings back when the bitmask could not be read.
 * WriteConfigInReg opens or creates the key and hands it to WriteValuesInRegKey, which packs the
 * flags into the mask and stores both values. FixedScale and IsShowDirectEdges are kept only in
 * memory and are never written to the registry.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace SysaZa.Map.MapParams
{
    /// <summary>
    /// класс для хранения конфигурации карты
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public class CConfigMap
    {
        #region Константы для значений в реестре
        // название параметра
        private const string S_NAME_VALUE_CONFIG = "ConfigParam";
        /// <summary>
        /// Both values live under HKEY_CURRENT_USER\Software\SelneRio. ConfigParam holds a bitmask
        /// and LastLoadedMap holds a string ID.
        /// </summary>
        private const string S_NAME_VALUE_LASTMAP = "LastLoadedMap";
        #endregion

        #region Переменные для собственного хранения данных
        /// <summary>
        /// Empty rather than null by default; WriteValuesInRegKey also turns a null value into an
        /// empty one before writing.
        /// </summary>
        string sIDLastLoadedMap = "";

        bool bIsSmothingMode;
        bool bIsDrawMapInMoving;
        bool bIsAutoRefreshAll;

        /// <summary>
        /// Defaults to false; unlike the three flags above it has no bit in ConfigParam.
        /// </summary>
        bool bIsShowDirectEdges;
        #endregion


        #region PROPERTY
        /// <summary>
        /// Режим сглаживания
        /// </summary>
        public bool IsSmothingMode
        {
            get { return bIsSmothingMode; }
            set { bIsSmothingMode = value; }
        }
        /// <summary>
        /// Рисовать ли карту в момент движения
        /// </summary>
        public bool IsDrawMapInMoving
        {
            get { return bIsDrawMapInMoving; }
            set { bIsDrawMapInMoving = value; }
        }
        /// <summary>
        /// Автоподгрузка обновлений карты
        /// </summary>
        public bool IsAutoRefreshAll
        {
            get { return bIsAutoRefreshAll; }
            set { bIsAutoRefreshAll = value; }
        }
        /// <summary>
        /// Set to false by the constructor and not stored in the registry.
        /// </summary>
        public bool FixedScale { get; set; }

        /// <summary>
        /// ID последней подгруженной карты
        /// </summary>
        public string IDLastLoadedMap
        {
            get
            {
                return sIDLastLoadedMap;
            }
            set
            {
                sIDLastLoadedMap = value;
            }
        }

        /// <summary>
        /// Недостающая возможность - изменения карты на прямую
        /// </summary>
        public bool IsShowDirectEdges
        {
            get { return bIsShowDirectEdges; }
            set { bIsShowDirectEdges = value; }
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Конструктор
        /// </summary>
        public CConfigMap(bool _bIsSmothingMode, bool _bIsDrawMapInMoving, bool _bIsAutoRefreshAll)
        {
            bIsSmothingMode = _bIsSmothingMode;
            bIsDrawMapInMoving = _bIsDrawMapInMoving;
            bIsAutoRefreshAll = _bIsAutoRefreshAll;

            FixedScale = false;
        }

        #region Получение параметров и запись параметров
        /// <summary>
        /// Возвращает класс с параметрами карты и корректирует параметры в реестре
        /// </summary>
        /// <returns></returns>
        public static CConfigMap LoadFromRegAndCorrectParams()
        {
            // флаг, указывающий, что в реестре записана корректная информация
            bool bIsGoodRead = false;

            // императивное создание конфигурации
            CConfigMap pConfigMap = new CConfigMap(true, true, true);
            // Any exception not handled inside, including a failed string cast of LastLoadedMap,
            // lands in the catch below, which skips the write-back and returns the settings read
            // so far.
            try
            {
                RegistryKey pRegistryKey_CurrentUser = Registry.CurrentUser;

                if (pRegistryKey_CurrentUser != null)
                {
                    RegistryKey pRegistryKey_Software = pRegistryKey_CurrentUser.OpenSubKey("Software");

                    if (pRegistryKey_Software != null)
                    {
                        RegistryKey pRegistryKey_SelneRio = pRegistryKey_Software.OpenSubKey("SelneRio");

                        if (pRegistryKey_SelneRio != null)
                        {
                            // The default 7 sets all three bits (1|2|4), so a missing ConfigParam
                            // value under an existing key reads as all flags on and counts as a
                            // good read, and nothing is written back in that case.
                            object pConfigValue = pRegistryKey_SelneRio.GetValue(S_NAME_VALUE_CONFIG, 7);
                            if (pConfigValue != null)
                            {
                                try
                                {
                                    // Unboxing needs a stored DWORD; a string or QWORD value
                                    // throws InvalidCastException, which the inner catch turns
                                    // into a bad read, so all three flags stay true and the later
                                    // write-back replaces the bad value with 7.
                                    int iValue = (int)pConfigValue;

                                    #region Проверка прочитанного значения
                                    // Bit 1 is smoothing, bit 2 drawing while moving and bit 4
                                    // auto refresh; for example a stored 5 gives true, false,
                                    // true. Higher bits are ignored.
                                    if ((iValue & 1) != 0)
                                    {
                                        pConfigMap.bIsSmothingMode = true;
                                    }
                                    else
                                    {
                                        pConfigMap.bIsSmothingMode = false;
                                    }
                                    
                                    if((iValue & 2) != 0)
                                    {
                                        pConfigMap.bIsDrawMapInMoving = true;
                                    }
                                    else
                                    {
                                        pConfigMap.bIsDrawMapInMoving = false;
                                    }

                                    if ((iValue & 4) != 0)
                                    {
                                        pConfigMap.bIsAutoRefreshAll = true;
                                    }
                                    else
                                    {
                                        pConfigMap.bIsAutoRefreshAll = false;
                                    }
                                    #endregion

                                    bIsGoodRead = true;
                                }
                                catch
                                {
                                    bIsGoodRead = false;
                                }
                            }

                            // читаем последнюю загруженную карту
                            pConfigValue = pRegistryKey_SelneRio.GetValue(S_NAME_VALUE_LASTMAP);
                            // A missing LastLoadedMap becomes an empty ID; this value is read even
                            // when ConfigParam was bad.
                            if (pConfigValue == null)
                            {
                                pConfigMap.sIDLastLoadedMap = "";
                            }
                            else
                            {
                                pConfigMap.sIDLastLoadedMap = (string)pConfigValue;
                            }
                        }
                    }
                }

                // Also true when Software or SelneRio could not be opened, so on a first run the
                // key is created and the defaults 7 and an empty map ID are stored.
                if (!bIsGoodRead)
                {
                    pConfigMap.WriteConfigInReg();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller still gets a usable object.
                Console.WriteLine("SysaZa.Map.MapParams.CConfigMap::LoadFromRegAndCorrectParams[" + ex.Message + "]");
            }

            return pConfigMap;
        }
        /// <summary>
        /// Записывает класс с параметрами в реестр
        /// </summary>
        public bool WriteConfigInReg()
        {
            // Returns false when Software cannot be opened for writing, when any registry call
            // throws, or when the SelneRio key cannot be created.
            bool bIsGood = false;

            try
            {
                RegistryKey pRegistryKey_CurrentUser = Registry.CurrentUser;
                if (pRegistryKey_CurrentUser != null)
                {
                    // Opened writable through the second argument; a key opened read-only makes
                    // SetValue throw UnauthorizedAccessException.
                    RegistryKey pRegistryKey_Software = pRegistryKey_CurrentUser.OpenSubKey("Software", true);
                    if (pRegistryKey_Software != null)
                    {
                        RegistryKey pRegistryKey_SelneRio = pRegistryKey_Software.OpenSubKey("SelneRio", true);
                        if (pRegistryKey_SelneRio != null)
                        {
                            bIsGood = WriteValuesInRegKey(pRegistryKey_SelneRio);
                        }
                        else
                        {
                            // The SelneRio key is created only on this path, when it cannot be
                            // opened.
                            pRegistryKey_SelneRio = pRegistryKey_Software.CreateSubKey("SelneRio");
                            if (pRegistryKey_SelneRio != null)
                            {
                                bIsGood = WriteValuesInRegKey(pRegistryKey_SelneRio);
                            }
                        }
                    }
                }
            }
            catch
            {
                return false;
            }

            return bIsGood;
        }
        /// <summary>
        /// Stores only LastLoadedMap and leaves ConfigParam as it is; returns false for a null key.
        /// A null sIDLastLoadedMap is passed to SetValue unchanged here, unlike in
        /// WriteValuesInRegKey.
        /// </summary>
        private bool WriteLastMapInRegKey(RegistryKey _pRegKey)
        {
            if (_pRegKey == null)
            {
                return false;
            }

            _pRegKey.SetValue(S_NAME_VALUE_LASTMAP, sIDLastLoadedMap);

            return true;
        }
        private bool WriteValuesInRegKey(RegistryKey _pRegKey)
        {
            if (_pRegKey == null)
            {
                return false;
            }

            // For example, smoothing on, drawing while moving off and auto refresh on gives 1 | 4
            // = 5, the same layout that LoadFromRegAndCorrectParams decodes.
            int iMask_Config = 0;

            #region Формирование маски конфигурации
            if (bIsSmothingMode)
            {
                iMask_Config |= 1;
            }
            if (bIsDrawMapInMoving)
            {
                iMask_Config |= 2;
            }
            if (bIsAutoRefreshAll)
            {
                iMask_Config |= 4;
            }
            #endregion

            // An int is stored as a DWORD, which is what the (int) unboxing on load expects.
            _pRegKey.SetValue(S_NAME_VALUE_CONFIG, iMask_Config);

            // RegistryKey.SetValue rejects a null value, so null is replaced by an empty string,
            // and the field itself is changed as well.
            if (sIDLastLoadedMap == null)
            {
                sIDLastLoadedMap = "";
            }
            _pRegKey.SetValue(S_NAME_VALUE_LASTMAP, sIDLastLoadedMap);

            // Returns true once both SetValue calls complete; their failures surface as exceptions
            // that WriteConfigInReg catches.
            return true;
        }
        #endregion
        #endregion
    }
}
