/*
 * Fills the static option fields of the partial class _T_Options from its static constructor and
 * adds a few helpers. The fields cover grid captions, widths and default sort settings for the
 * settings tables; EST_Column definitions for the order, analyzer, report, history and log grids;
 * the PDA window layout; _ST_Action entries that join an EnumDBAction to a caption, a key and
 * usually an image; and assorted defaults, colours and resource images. The runtime runs that
 * constructor once, before the first use of any static member, so every reader sees these values
 * already set. Some assignments copy fields set earlier in the body, which fixes the order of the
 * statements. After the constructor come helpers that keep only the digits of a text, scale an
 * image to fit a box, pick a background colour from order flags and find the innermost focused
 * control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using cyvadex.core.Enums;
using cyvadex.core.Data;


using CYVADEX.Core;


using cyvadex.core.Gui;

namespace CYVADEX.App
{
    public static partial class _T_Options
    {
        // init gui
        static _T_Options()
        {
            // изображения
            hashImage = new SortedList<EnumServiceImageType, CellImage>();

            // PDA table

            PR_CN_OBJECT_WIDTH_MIN = 80; // ширина колонки минимальная

            // Captions from here on are read from LocalizationStrings.ColumnName once, at the
            // moment the class is first touched. Because the static constructor never runs again,
            // these fields keep what was read then, even if LocalizationStrings would return other
            // text later. PR_CN_OBJECT_WIDTH_MIN, set just above, is only stored here; no width in
            // this file is checked against it, and several assigned below, such as 15 and 25, are
            // smaller than it.
            PR_CN_ROW_COUNT = LocalizationStrings.ColumnName.PR_CN_ROW_COUNT; // подпись под таблицей - количество записей
            PR_CN_FILTER_RESET_CAPTION = LocalizationStrings.ColumnName.PR_CN_FILTER_RESET_CAPTION; // подпись кнопки сброса фильтров отбора записей
            PR_CN_FILTER_RESET = LocalizationStrings.ColumnName.PR_CN_FILTER_RESET; // подсказка кнопки сброса фильтров отбора записей

            // Only the caption of the export button is kept here. The matching action,
            // DB_ACTION_EXPORT_EXCEL further down, has its own caption from
            // LocalizationStrings.DBActionAndStatus, so the two texts can differ.
            PR_CN_EXPORT_EXCEL = LocalizationStrings.ColumnName.PR_CN_EXPORT_EXCEL; // подпись кнопки выгрузки в Excel

            // The staff header string does two jobs: it labels the column, and it is copied below
            // into PR_CN_STAFF_SORT_COLUMN. For that copy to get real text, this line must run
            // before the sort assignment.
            PR_CN_STAFF_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_STRING; // заголовок для Сотрудника
            // Staff widths range from 200 for the name down to 15 for the role column. They are
            // bare integers, and nothing in this file scales them or clamps them to a range.
            PR_CN_STAFF_WIDTH = 200; // ширина для Сотрудника
            PR_CN_STAFF_USER_ROLE_NAME_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_USER_ROLE_NAME_STRING; // заголовок для Роли пользавателя
            PR_CN_STAFF_USER_ROLE_NAME_WIDTH = 15; // ширина для колонки Роль пользователя
            PR_CN_STAFF_USER_PHONE_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_USER_PHONE_STRING; // заголовок для Телефона пользователя
            PR_CN_STAFF_USER_PHONE_WIDTH = 40; // ширина для колонки Телефон пользователя

            // The staff block has three separate panel captions: the general one, one for locks
            // and one for PDA. Each comes from its own key, so they can be translated
            // independently.
            PR_CN_STAFF_CAPTION = LocalizationStrings.ColumnName.PR_CN_STAFF_CAPTION; // подпись
            PR_CN_STAFF_CAPTION_LOCKS = LocalizationStrings.ColumnName.PR_CN_STAFF_CAPTION_LOCKS; // подпись
            PR_CN_STAFF_CAPTION_PDA = LocalizationStrings.ColumnName.PR_CN_STAFF_CAPTION_PDA; // подпись КПК

            // The button captions come in opposite pairs: deny and allow shifts, lock and unlock,
            // dismiss and cancel dismissal. Both members of each pair are loaded here, and nothing
            // in this file chooses which one is shown.
            PR_CN_STAFF_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_NEW_STRING; // подпись кнопки "добавить"
            PR_CN_STAFF_NEW_DRIVER_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_NEW_DRIVER_STRING; // подпись кнопки "добавить водителя"
            PR_CN_STAFF_DENIED_SHIFT_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_DENIED_SHIFT_STRING; // подпись кнопки "запретить смены"
            PR_CN_STAFF_ACCESS_SHIFT_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_ACCESS_SHIFT_STRING; // подпись кнопки "разрешить смены"
            PR_CN_STAFF_LOCK_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_LOCK_STRING; // подпись кнопки "заблокировать"
            PR_CN_STAFF_UNLOCK_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_UNLOCK_STRING; // подпись кнопки "разблокировать"
            PR_CN_STAFF_DISMISS_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_DISMISS_STRING; // подпись кнопки "увольнение"
            PR_CN_STAFF_UNDISMISS_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_UNDISMISS_STRING; // подпись кнопки "отменить увольнение"
            // The owner header has a 25-wide column, assigned after a blank line below. It is
            // among the narrowest staff columns, so its caption needs to be short or it will be
            // cut off.
            PR_CN_STAFF_IS_OWNER_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_IS_OWNER_STRING; // заголовок для Назначения собственика

            PR_CN_STAFF_IS_OWNER_WIDTH = 25; // ширина для Назначения колонки собственика
            // The sort column is named by its header text, copied from PR_CN_STAFF_STRING above.
            // If this line moved above that assignment, it would copy the field's default, because
            // a static field holds its default until it is first set. The copy is a string
            // reference, so reassigning PR_CN_STAFF_STRING later would not change the sort column.
            PR_CN_STAFF_SORT_COLUMN = PR_CN_STAFF_STRING; // колонка сортировки таблицы Сотрудники
            PR_CN_STAFF_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы Сотрудники

            // The office table's header is also reused later as the sort key of the user-shift
            // table at PR_CN_USER_SHIFT_SORT_COLUMN. Changing the key read here therefore changes
            // that table's sort caption as well.
            PR_CN_OFFICE_STRING = LocalizationStrings.ColumnName.PR_CN_OFFICE_STRING; // заголовок для Диспетчерской
            PR_CN_OFFICE_WIDTH = 15; // ширина для Диспетчерской

            PR_CN_OFFICE_CAPTION = LocalizationStrings.ColumnName.PR_CN_OFFICE_CAPTION; // подпись
            PR_CN_OFFICE_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_OFFICE_NEW_STRING; // подпись кнопки "добавить"
            PR_CN_OFFICE_DELETE_STRING = LocalizationStrings.ColumnName.PR_CN_OFFICE_DELETE_STRING; // подпись кнопки "удалить"
            // One string serves as both the priority button caption and the priority column
            // header. It is copied into PR_CN_OFFICE_SORT_COLUMN below, so all three stay
            // identical.
            PR_CN_OFFICE_PRIORITY_STRING = LocalizationStrings.ColumnName.PR_CN_OFFICE_PRIORITY_STRING; // подпись кнопки "приоритет" и заголовок для Приоритета
            PR_CN_OFFICE_PRIORITY_TOOLTIP_STRING = LocalizationStrings.ColumnName.PR_CN_OFFICE_PRIORITY_TOOLTIP_STRING; // тултип кнопки "приоритет"

            PR_CN_OFFICE_PRIORITY_WIDTH = 75; // ширина для Приоритета
            // The office table sorts on the priority header in Descending order, so rows with
            // larger priority values come first. This is the reverse of most tables in this file,
            // which sort Ascending.
            PR_CN_OFFICE_SORT_COLUMN = PR_CN_OFFICE_PRIORITY_STRING; // колонка сортировки таблицы Диспетчерские
            PR_CN_OFFICE_SORT_DIRECTION = ListSortDirection.Descending; // направление сортировки таблицы Диспетчерские

            // The call-office block repeats the office block key for key, with widths 15 and 75
            // and a descending sort on priority. Its values are set separately, so a change to the
            // office block is not carried over here.
            PR_CN_CALL_OFFICE_STRING = LocalizationStrings.ColumnName.PR_CN_CALL_OFFICE_STRING; // заголовок для Диспетчерской
            PR_CN_CALL_OFFICE_WIDTH = 15; // ширина для Диспетчерской

            PR_CN_CALL_OFFICE_CAPTION = LocalizationStrings.ColumnName.PR_CN_CALL_OFFICE_CAPTION; // подпись
            PR_CN_CALL_OFFICE_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_CALL_OFFICE_NEW_STRING; // подпись кнопки "добавить"
            PR_CN_CALL_OFFICE_DELETE_STRING = LocalizationStrings.ColumnName.PR_CN_CALL_OFFICE_DELETE_STRING; // подпись кнопки "удалить"
            PR_CN_CALL_OFFICE_PRIORITY_STRING = LocalizationStrings.ColumnName.PR_CN_CALL_OFFICE_PRIORITY_STRING; // заголовок для Приоритета
            PR_CN_CALL_OFFICE_PRIORITY_WIDTH = 75; // ширина для Приоритета
            // The sort key copies PR_CN_CALL_OFFICE_PRIORITY_STRING from two lines up, not the
            // office table's priority string. The two tables therefore sort by their own captions
            // even if the translations differ.
            PR_CN_CALL_OFFICE_SORT_COLUMN = PR_CN_CALL_OFFICE_PRIORITY_STRING; // колонка сортировки таблицы Диспетчерские
            PR_CN_CALL_OFFICE_SORT_DIRECTION = ListSortDirection.Descending; // направление сортировки таблицы Диспетчерские

            // The office phone table is the first here to have no delete caption, only "new". Its
            // sort is Ascending on the phone header, which is assigned first so that the copy at
            // the end of the block gets real text.
            PR_CN_OFFICE_PHONE_STRING = LocalizationStrings.ColumnName.PR_CN_OFFICE_PHONE_STRING; // заголовок для Телефона
            PR_CN_OFFICE_PHONE_WIDTH = 150; // ширина для Телефона
            PR_CN_OFFICE_PHONE_CAPTION = LocalizationStrings.ColumnName.PR_CN_OFFICE_PHONE_CAPTION; // подпись
            PR_CN_OFFICE_PHONE_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_OFFICE_PHONE_NEW_STRING; // подпись кнопки "новый"
            PR_CN_OFFICE_PHONE_SORT_COLUMN = PR_CN_OFFICE_PHONE_STRING; // колонка сортировки таблицы Телефоны диспетчерской
            PR_CN_OFFICE_PHONE_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы Телефоны диспетчерской

            // The user-shift table has the most columns of the PR_CN blocks here: shift, phone,
            // software version, IP address, status, organization and city. Each has its own width,
            // from 32 for the phone column to 150 for the IP address.
            PR_CN_USER_SHIFT_CAPTION = LocalizationStrings.ColumnName.PR_CN_USER_SHIFT_CAPTION; // подпись
            PR_CN_USER_SHIFT_STRING = LocalizationStrings.ColumnName.PR_CN_USER_SHIFT_STRING; // заголовок для Смены
            PR_CN_USER_SHIFT_WIDTH = 125; // ширина для Смены
            PR_CN_USER_SHIFT_PHONE_STRING = LocalizationStrings.ColumnName.PR_CN_USER_SHIFT_PHONE_STRING; // заголовок для телефона
            PR_CN_USER_SHIFT_PHONE_WIDTH = 32; // ширина для колонки телефон
            // The software-version header gets 75 and the IP-address header gets 150. Both widths
            // are literal numbers, independent of any text length, so a long localized caption can
            // be cut off.
            PR_CN_USER_SHIFT_SOFTWARE_VERSION_STRING = LocalizationStrings.ColumnName.PR_CN_USER_SHIFT_SOFTWARE_VERSION_STRING; // заголовок для Версии ПО
            PR_CN_USER_SHIFT_SOFTWARE_VERSION_WIDTH = 75; // ширина для Версии ПО
            PR_CN_USER_SHIFT_IP_ADDRESS_STRING = LocalizationStrings.ColumnName.PR_CN_USER_SHIFT_IP_ADDRESS_STRING; // заголовок для IP-адреса
            PR_CN_USER_SHIFT_IP_ADDRESS_WIDTH = 150; // ширина для IP-адреса
            PR_CN_USER_SHIFT_STATUS_STRING = LocalizationStrings.ColumnName.PR_CN_USER_SHIFT_STATUS_STRING; // заголовок для Статуса
            PR_CN_USER_SHIFT_STATUS_WIDTH = 70; // ширина для Статуса
            PR_CN_USER_SHIFT_ORGANIZATION_STRING = LocalizationStrings.ColumnName.PR_CN_USER_SHIFT_ORGANIZATION_STRING; // заголовок для Организации
            PR_CN_USER_SHIFT_ORGANIZATION_WIDTH = 90; // ширина для Организации
            PR_CN_USER_SHIFT_CITY_STRING = LocalizationStrings.ColumnName.PR_CN_USER_SHIFT_CITY_STRING; // заголовок дла города
            PR_CN_USER_SHIFT_CITY_WIDTH = 65; // ширина для города
            // The sort key copies the office table's header, PR_CN_OFFICE_STRING, set much
            // earlier, rather than any header from this block. None of the seven user-shift
            // captions assigned above is used as this table's sort column.
            PR_CN_USER_SHIFT_SORT_COLUMN = PR_CN_OFFICE_STRING; // колонка сортировки таблицы Смены пользователей
            PR_CN_USER_SHIFT_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы Смены пользователей

            // The driver-shift block sets only a panel caption here. It has no widths and no sort
            // settings in this file.
            PR_CN_DRIVER_SHIFT_CAPTION = LocalizationStrings.ColumnName.PR_CN_DRIVER_SHIFT_CAPTION; // подпись

            // The callsign header is set first so that PR_CN_CALLSIGN_SORT_COLUMN below, and
            // PR_CN_DRIVER_SORT_COLUMN in the next block, can copy it.
            PR_CN_CALLSIGN_STRING = LocalizationStrings.ColumnName.PR_CN_CALLSIGN_STRING; // заголовок для Позывного
            PR_CN_CALLSIGN_CAPTION = LocalizationStrings.ColumnName.PR_CN_CALLSIGN_CAPTION; // подпись
            PR_CN_CALLSIGN_WIDTH = 40; // ширина для Позывного
            PR_CN_CALLSIGN_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_CALLSIGN_NEW_STRING; // подпись кнопки "добавить"
            PR_CN_CALLSIGN_SORT_COLUMN = PR_CN_CALLSIGN_STRING; // колонка сортировки таблицы Позывные
            PR_CN_CALLSIGN_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы Позывные

            // The driver table has its own callsign header, PR_CN_DRIVER_CALLSIGN_STRING, which is
            // 50 wide. However, its sort key further down copies the callsign table's
            // PR_CN_CALLSIGN_STRING instead.
            PR_CN_DRIVER_STRING = LocalizationStrings.ColumnName.PR_CN_DRIVER_STRING; // заголовок для Водителя
            PR_CN_DRIVER_WIDTH = 150; // ширина для Водителя
            PR_CN_DRIVER_CAPTION = LocalizationStrings.ColumnName.PR_CN_DRIVER_CAPTION; // подпись
            PR_CN_DRIVER_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_DRIVER_NEW_STRING; // подпись кнопки "новый"
            PR_CN_DRIVER_CALLSIGN_STRING = LocalizationStrings.ColumnName.PR_CN_DRIVER_CALLSIGN_STRING; // заголовок для Позывного
            PR_CN_DRIVER_CALLSIGN_WIDTH = 50; // ширина для Позывного
            // This copies PR_CN_CALLSIGN_STRING from the callsign block, not
            // PR_CN_DRIVER_CALLSIGN_STRING two lines up. The two come from different
            // LocalizationStrings keys, so their text is the same only if those keys hold the same
            // translation.
            PR_CN_DRIVER_SORT_COLUMN = PR_CN_CALLSIGN_STRING; // колонка сортировки таблицы Водители
            PR_CN_DRIVER_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы Водители

            // The car block has two captions: PR_CN_CAR_REF_CAPTION, described as the outer
            // caption, and PR_CN_CAR_CAPTION. Both are plain strings from separate keys.
            PR_CN_CAR_STRING = LocalizationStrings.ColumnName.PR_CN_CAR_STRING; // заголовок для Автомобиля
            PR_CN_CAR_WIDTH = 80; // ширина для Автомобиля
            PR_CN_CAR_REF_CAPTION = LocalizationStrings.ColumnName.PR_CN_CAR_REF_CAPTION; // внешняя подпись
            PR_CN_CAR_CAPTION = LocalizationStrings.ColumnName.PR_CN_CAR_CAPTION; // подпись
            PR_CN_CAR_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_CAR_NEW_STRING; // подпись кнопки "добавить"
            PR_CN_CAR_DELETE_STRING = LocalizationStrings.ColumnName.PR_CN_CAR_DELETE_STRING; // подпись кнопки "удалить"
            PR_CN_CAR_SORT_COLUMN = PR_CN_CAR_STRING; // колонка сортировки таблицы Автомобили
            PR_CN_CAR_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы Автомобили

            // Brand, colour and model follow the car block as their own table. Both colour and
            // model are 130 wide, while brand is only 50.
            PR_CN_CAR_BRAND_STRING = LocalizationStrings.ColumnName.PR_CN_CAR_BRAND_STRING; // заголовок для Марки
            PR_CN_CAR_BRAND_WIDTH = 50; // ширина для Марки
            PR_CN_CAR_COLOR_STRING = LocalizationStrings.ColumnName.PR_CN_CAR_COLOR_STRING; // заголовок для Цвета
            PR_CN_CAR_COLOR_WIDTH = 130; // ширина для Цвета
            PR_CN_CAR_MODEL_CAPTION = LocalizationStrings.ColumnName.PR_CN_CAR_MODEL_CAPTION; // подпись
            PR_CN_CAR_MODEL_STRING = LocalizationStrings.ColumnName.PR_CN_CAR_MODEL_STRING; // заголовок для Марки
            PR_CN_CAR_MODEL_WIDTH = 130; // ширина для Марки
            // This field has no _STRING suffix but holds a header caption, like the _STRING fields
            // around it. At 250, it is the widest column of the car-model table.
            PR_CN_CAR_MODEL_CAR_CLASS = LocalizationStrings.ColumnName.PR_CN_CAR_MODEL_CAR_CLASS; // заголовок для Автомобильного класса
            PR_CN_CAR_MODEL_CAR_CLASS_WIDTH = 250; // ширина для Автомобильного класса
            // The model table sorts on the model header assigned at PR_CN_CAR_MODEL_STRING above,
            // in ascending order.
            PR_CN_CAR_MODEL_SORT_COLUMN = PR_CN_CAR_MODEL_STRING; // колонка сортировки таблицы Модели автомобилей
            PR_CN_CAR_MODEL_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы Модели автомобилей

            // The default-car header sits apart from the car blocks above and gets a 45-wide
            // column. It stands alone, with no sort key or caption.
            PR_CN_CAR_IS_DEFAULT_STRING = LocalizationStrings.ColumnName.PR_CN_CAR_IS_DEFAULT_STRING; // заголовок для Назначения автомобиля по умолчанию
            PR_CN_CAR_IS_DEFAULT_WIDTH = 45; // ширина для Назначения автомобиля по умолчанию

            // The quick-address table has both a name header (150 wide) and an address header (250
            // wide). It sorts on the name, because PR_CN_ADDRESS_QUICK_STRING is the value copied
            // into the sort column.
            PR_CN_ADDRESS_QUICK_STRING = LocalizationStrings.ColumnName.PR_CN_ADDRESS_QUICK_STRING; // заголовок для Быстрого адреса
            PR_CN_ADDRESS_QUICK_WIDTH = 150; // ширина для Быстрого адрес
            PR_CN_ADDRESS_QUICK_CAPTION = LocalizationStrings.ColumnName.PR_CN_ADDRESS_QUICK_CAPTION; // подпись
            PR_CN_ADDRESS_QUICK_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_ADDRESS_QUICK_NEW_STRING; // подпись кнопки "Новый адрес"
            PR_CN_ADDRESS_QUICK_ADDRESS = LocalizationStrings.ColumnName.PR_CN_ADDRESS_QUICK_ADDRESS; // заголовок для Адреса
            PR_CN_ADDRESS_QUICK_ADDRESS_WIDTH = 250; // ширина для Адреса
            PR_CN_ADDRESS_QUICK_SORT_COLUMN = PR_CN_ADDRESS_QUICK_STRING; // колонка сортировки таблицы Быстрых адресов
            PR_CN_ADDRESS_QUICK_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы Быстрых адресов
            // The delete, lock and unlock captions come after the sort settings. Their position in
            // the block has no effect, since none of them is copied anywhere.
            PR_CN_ADDRESS_QUICK_DELETE_STRING = LocalizationStrings.ColumnName.PR_CN_ADDRESS_QUICK_DELETE_STRING; // подпись кнопки "удалить"
            PR_CN_ADDRESS_QUICK_LOCK_STRING = LocalizationStrings.ColumnName.PR_CN_ADDRESS_QUICK_LOCK_STRING; // подпись кнопки "заблокировать"
            PR_CN_ADDRESS_QUICK_UNLOCK_STRING = LocalizationStrings.ColumnName.PR_CN_ADDRESS_QUICK_UNLOCK_STRING; // подпись кнопки "разблокировать"

            // At 375, the contractor column is the widest of all the PR_CN widths. The status
            // column PR_CN_CONTRACTOR_SERVICE is only 35, so its header must be very short.
            PR_CN_CONTRACTOR_STRING = LocalizationStrings.ColumnName.PR_CN_CONTRACTOR_STRING; // заголовок для Объекта
            PR_CN_CONTRACTOR_WIDTH = 375; // ширина для Объекта
            PR_CN_CONTRACTOR_CAPTION = LocalizationStrings.ColumnName.PR_CN_CONTRACTOR_CAPTION; // подпись
            PR_CN_CONTRACTOR_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_CONTRACTOR_NEW_STRING; // подпись кнопки "новый"
            PR_CN_CONTRACTOR_DELETE_STRING = LocalizationStrings.ColumnName.PR_CN_CONTRACTOR_DELETE_STRING; // подпись кнопки "удалить"
            PR_CN_CONTRACTOR_LOCK_STRING = LocalizationStrings.ColumnName.PR_CN_CONTRACTOR_LOCK_STRING; // подпись кнопки "заблокировать"
            PR_CN_CONTRACTOR_UNLOCK_STRING = LocalizationStrings.ColumnName.PR_CN_CONTRACTOR_UNLOCK_STRING; // подпись кнопки "разблокировать"
            PR_CN_CONTRACTOR_SERVICE = LocalizationStrings.ColumnName.PR_CN_CONTRACTOR_SERVICE; // подпись колонки статуса объекта
            PR_CN_CONTRACTOR_SERVICE_WIDTH = 35; // ширина для колонки "Признак объекта по обслуживанию"
            PR_CN_CONTRACTOR_SORT_COLUMN = PR_CN_CONTRACTOR_STRING; // колонка сортировки таблицы Объекты
            PR_CN_CONTRACTOR_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы Объекты

            // The phone table adds a client name (140) and a birth date (70) to the phone number.
            // It sorts ascending on the phone header set on this line.
            PR_CN_PHONE_STRING = LocalizationStrings.ColumnName.PR_CN_PHONE_STRING; // заголовок для Телефона
            PR_CN_PHONE_WIDTH = 100; // ширина для Телефона
            PR_CN_PHONE_CAPTION = LocalizationStrings.ColumnName.PR_CN_PHONE_CAPTION; // подпись
            PR_CN_PHONE_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_PHONE_NEW_STRING; // подпись кнопки "новый"
            PR_CN_PHONE_CUSTOMER_NAME = LocalizationStrings.ColumnName.PR_CN_PHONE_CUSTOMER_NAME; // заголовок для ФИО клиента
            PR_CN_PHONE_CUSTOMER_NAME_WIDTH = 140; // ширина для ФИО клиента
            PR_CN_PHONE_CUSTOMER_BIRTH_DATE = LocalizationStrings.ColumnName.PR_CN_PHONE_CUSTOMER_BIRTH_DATE; // заголовок для Дня рождения
            PR_CN_PHONE_CUSTOMER_BIRTH_DATE_WIDTH = 70; // ширина для Дня рождения
            PR_CN_PHONE_SORT_COLUMN = PR_CN_PHONE_STRING; // колонка сортировки таблицы Телефоны
            PR_CN_PHONE_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы Телефоны

            // The organization block is split in two: the referrer columns are set between this
            // part and the tariff, delay, cost and settlement part that follows.
            PR_CN_ORGANIZATION_STRING = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_STRING; // заголовок для Организации
            PR_CN_ORGANIZATION_WIDTH = 110; // ширина для Организации
            PR_CN_ORGANIZATION_CAPTION = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_CAPTION; // подпись
            PR_CN_ORGANIZATION_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_NEW_STRING; // подпись кнопки "добавить"
            PR_CN_ORGANIZATION_DELETE_STRING = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_DELETE_STRING; // подпись кнопки "удалить"
            // The organization callsign header is only 28 wide. It is also the sort key chosen
            // further down at PR_CN_ORGANIZATION_SORT_COLUMN.
            PR_CN_ORGANIZATION_CALLSIGN = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_CALLSIGN; // заголовок для Позывного
            PR_CN_ORGANIZATION_CALLSIGN_WIDTH = 28; // ширина для Позывного
            PR_CN_ORGANIZATION_STATUS = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_STATUS; // заголовок для Статуса организации
            PR_CN_ORGANIZATION_STATUS_WIDTH = 25; // ширина для Статуса организации
            PR_CN_ORGANIZATION_TARIFF = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_TARIFF; // заголовок для Тарифа
            PR_CN_ORGANIZATION_TARIFF_WIDTH = 60; // ширина для Тарифа
            PR_CN_ORGANIZATION_CITY = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_CITY; // заголовок для Город
            PR_CN_ORGANIZATION_CITY_WIDTH = 90; // ширина для Город

            // The referrer columns are placed in the middle of the organization settings. Their
            // order among these assignments does not matter, because none of them is copied into
            // another field.
            PR_CN_REFERRER = LocalizationStrings.ColumnName.PR_CN_REFERRER; // заголовок для Реферрер
            PR_CN_REFERRER_WIDTH = 90; // ширина для Реферрер
            PR_CN_REFERRER_LINK = LocalizationStrings.ColumnName.PR_CN_REFERRER_LINK; // заголовок для ссылки реферрера
            PR_CN_REFERRER_LINK_WIDTH = 150; // ширина для ссылки реферрера
            PR_CN_REFERRER_CODE = LocalizationStrings.ColumnName.PR_CN_REFERRER_CODE; // заголовок для кода реферрера
            PR_CN_REFERRER_CODE_WIDTH = 90; // ширина для кода реферрера
            PR_CN_REFERRER_LINK_COPY = LocalizationStrings.ColumnName.PR_CN_REFERRER_LINK_COPY; // заголовок для кнопки "скопировать ссылку в буфер обмена"
            // The copy-link column is 50 wide, which is narrow for a caption. Since the existing
            // note calls it a button, the header text is likely only a short label.
            PR_CN_REFERRER_LINK_COPY_WIDTH = 50; // width for "кнопки "скопировать ссылку в буфер обмена""


            // The organization settings resume here: a tariff delay of width 30, then the purchase
            // cost and settlement columns, then the sort settings.
            PR_CN_ORGANIZATION_TARIFF_DELAY = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_TARIFF_DELAY; // заголовок для Задержки заказа
            PR_CN_ORGANIZATION_TARIFF_DELAY_WIDTH = 30; // ширина для Задержки заказа
            PR_CN_ORGANIZATION_ORDER_BUY_COST = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_ORDER_BUY_COST; // заголовок для Стоимости покупки заказов
            // This width is set from the constant E_I_DB_INVALID_OBJECT instead of a literal, so
            // it follows whatever that constant holds. Static field initializers in every part of
            // this partial class run before the constructor body, so a value given at that
            // constant's declaration is already in place here.
            PR_CN_ORGANIZATION_ORDER_BUY_COST_WIDTH = E_I_DB_INVALID_OBJECT; // ширина для Стоимости покупки заказов
            PR_CN_ORGANIZATION_SETTLEMENT = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_SETTLEMENT; // заголовок для Расчетного счета
            PR_CN_ORGANIZATION_SETTLEMENT_WIDTH = 80; // ширина для Расчетного счета
            // The organization table sorts on the callsign header assigned at
            // PR_CN_ORGANIZATION_CALLSIGN, which is earlier in the block. That ordering is what
            // makes this copy hold real text.
            PR_CN_ORGANIZATION_SORT_COLUMN = PR_CN_ORGANIZATION_CALLSIGN; // колонка сортировки таблицы Организации
            PR_CN_ORGANIZATION_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы Организации
            // This header is not followed by a width assignment here, unlike most headers in the
            // block.
            PR_CN_ORGANIZATION_ONLY_IS_AUTO = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_ONLY_IS_AUTO; // заголовок для Только по автомобилям

            // The organization phone table mirrors the office phone table, with 150 for the phone
            // and an ascending sort on the phone header. It also has a delete caption.
            PR_CN_ORGANIZATION_PHONE_STRING = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_PHONE_STRING; // заголовок для Телефона
            PR_CN_ORGANIZATION_PHONE_WIDTH = 150; // ширина для Телефона
            PR_CN_ORGANIZATION_PHONE_CAPTION = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_PHONE_CAPTION; // подпись
            PR_CN_ORGANIZATION_PHONE_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_PHONE_NEW_STRING; // подпись кнопки "новый"
            PR_CN_ORGANIZATION_PHONE_DELETE_STRING = LocalizationStrings.ColumnName.PR_CN_ORGANIZATION_PHONE_DELETE_STRING; // подпись кнопки "удалить"
            PR_CN_ORGANIZATION_PHONE_SORT_COLUMN = PR_CN_ORGANIZATION_PHONE_STRING; // колонка сортировки таблицы Телефоны организации
            PR_CN_ORGANIZATION_PHONE_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы Телефоны организации

            // The payment-period table has no width for its caption strings. Only the six column
            // headers get widths, from 40 for the two flag columns up to 200 for the name.
            PR_CN_PERIOD_PAYMENT_CAPTION = LocalizationStrings.ColumnName.PR_CN_PERIOD_PAYMENT_CAPTION; // подпись
            PR_CN_PERIOD_PAYMENT_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_PERIOD_PAYMENT_NEW_STRING; // подпись кнопки "новый"
            PR_CN_PERIOD_PAYMENT_DELETE_STRING = LocalizationStrings.ColumnName.PR_CN_PERIOD_PAYMENT_DELETE_STRING; // подпись кнопки "удалить"
            PR_CN_PERIOD_PAYMENT_NAME = LocalizationStrings.ColumnName.PR_CN_PERIOD_PAYMENT_NAME; // заголовок для Расчетного периода для оплаты операторам 
            PR_CN_PERIOD_PAYMENT_NAME_WIDTH = 200; // ширина для Расчетного периода для оплаты операторам            
            PR_CN_PERIOD_PAYMENT_PAY_SUM = LocalizationStrings.ColumnName.PR_CN_PERIOD_PAYMENT_PAY_SUM; // заголовок для Разового размера оплаты
            PR_CN_PERIOD_PAYMENT_PAY_SUM_WIDTH = 70; // ширина для Разового размера оплаты            
            PR_CN_PERIOD_PAYMENT_PERIOD_UNIT = LocalizationStrings.ColumnName.PR_CN_PERIOD_PAYMENT_PERIOD_UNIT; // заголовок для Ед. повтора оплаты за расчетный период для оплаты операторам             
            PR_CN_PERIOD_PAYMENT_PERIOD_UNIT_WIDTH = 50; // ширина для колонки с единицей оплаты
            PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM = LocalizationStrings.ColumnName.PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM; // заголовок для Определение суммы платежа по расчетному периоду для оплаты операторам  
            PR_CN_PERIOD_PAYMENT_IS_FIXEDSUM_WIDTH = 40; // ширина для колонки с определением суммы платежа по расчетному периоду для оплаты операторам 
            PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT = LocalizationStrings.ColumnName.PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT; // заголовок для Предоплата за расчетный период для оплаты операторам 
            PR_CN_PERIOD_PAYMENT_IS_PREPAYMENT_WIDTH = 40; // ширина для колонки с предоплатой за расчетный период для оплаты
            PR_CN_PERIOD_PAYMENT_START_DATE = LocalizationStrings.ColumnName.PR_CN_PERIOD_PAYMENT_START_DATE; // заголовок для Дата первого начисления расчетного периода для оплаты операторам 
            PR_CN_PERIOD_PAYMENT_START_DATE_WIDTH = 70; // ширина для Даты первого начисления расчетного периода для оплаты операторам 
            // The payment-period table sorts ascending on the name header
            // PR_CN_PERIOD_PAYMENT_NAME, copied here after that header was read.
            PR_CN_PERIOD_PAYMENT_SORT_COLUMN = PR_CN_PERIOD_PAYMENT_NAME; // колонка сортировки таблицы расчетных периодов оплаты
            PR_CN_PERIOD_PAYMENT_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы расчетных периодов оплаты

            // The staff payment-period table links a named payment package to start and end dates,
            // each 70 wide. It sorts ascending on the package name, which is copied only after
            // that header is assigned.
            PR_CN_STAFF_PERIOD_PAYMENT_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_PERIOD_PAYMENT_NEW_STRING; // подпись кнопки "новый period payment"
            PR_CN_STAFF_PERIOD_PAYMENT_DELETE_STRING = LocalizationStrings.ColumnName.PR_CN_STAFF_PERIOD_PAYMENT_DELETE_STRING; // подпись кнопки "удалить staff period_payment"
            PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME = LocalizationStrings.ColumnName.PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME; // заголовок для Имени пакета начислений для оплаты операторам
            PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME_WIDTH = 150; // ширина для Имени пакета начислений для оплаты операторам 
            PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE = LocalizationStrings.ColumnName.PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE; // заголовок для Even date of appointment for payment to operators
            PR_CN_STAFF_PERIOD_PAYMENT_BEGIN_DATE_WIDTH = 70; // ширина для Даты начала действия пакета начислений для оплаты операторам 
            PR_CN_STAFF_PERIOD_PAYMENT_END_DATE = LocalizationStrings.ColumnName.PR_CN_STAFF_PERIOD_PAYMENT_END_DATE; // заголовок для Даты отмены действия пакета начисления для оплаты операторам
            PR_CN_STAFF_PERIOD_PAYMENT_END_DATE_WIDTH = 70; // ширина длы Даты отмены действия пакета начисления для оплаты операторам 
            PR_CN_STAFF_PERIOD_PAYMENT_SORT_COLUMN = PR_CN_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT_NAME; // колонка сортировки таблицы начислений оператору
            PR_CN_STAFF_PERIOD_PAYMENT_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы начислений оператору

            // The cost-group table is the smallest PR_CN table: new and delete captions, one
            // 100-wide name column, and an ascending sort on that name.
            PR_CN_COST_GROUP_CAPTION = LocalizationStrings.ColumnName.PR_CN_COST_GROUP_CAPTION; // подпись
            PR_CN_COST_GROUP_NEW_STRING = LocalizationStrings.ColumnName.PR_CN_COST_GROUP_NEW_STRING; // подпись кнопки "новый"
            PR_CN_COST_GROUP_DELETE_STRING = LocalizationStrings.ColumnName.PR_CN_COST_GROUP_DELETE_STRING; // подпись кнопки "удалить"
            PR_CN_COST_GROUP_NAME = LocalizationStrings.ColumnName.PR_CN_COST_GROUP_NAME; // заголовок для Группы стоимости
            PR_CN_COST_GROUP_NAME_WIDTH = 100; // ширина для Группы стоимости
            PR_CN_COST_GROUP_SORT_COLUMN = PR_CN_COST_GROUP_NAME; // колонка сортировки таблицы Группы стоимости
            PR_CN_COST_GROUP_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки таблицы Группы стоимости

            // разрешенность работать с сервисом без предварительного назначения нами
            PR_CN_OFFICE_SERVICE_ALLOWABLE = LocalizationStrings.ColumnName.PR_CN_OFFICE_SERVICE_ALLOWABLE; // заголовок для признака разрешения подачи заказов другими диспетчерскими
            // The allowable flag gets both a header and a separate tooltip string, but only 30 of
            // width, so the tooltip is where its full meaning can be given.
            PR_CN_OFFICE_SERVICE_ALLOWABLE_WIDTH = 30; // ширина для признака разрешения подачи заказов другими диспетчерскими
            PR_CN_OFFICE_SERVICE_ALLOWABLE_TOOLTIP = LocalizationStrings.ColumnName.PR_CN_OFFICE_SERVICE_ALLOWABLE_TOOLTIP; // заголовок для тултипа признака разрешения подачи заказов другими диспетчерскими

            // автомобильные классы
            PR_CN_OFFICE_SERVICE_CAR_CLASS = LocalizationStrings.ColumnName.PR_CN_OFFICE_SERVICE_CAR_CLASS; // заголовок для колонки Автомобильные классы
            // The car-class column for office services also has its own tooltip. At 120, it is
            // much wider than the allowable flag before it.
            PR_CN_OFFICE_SERVICE_CAR_CLASS_TOOLTIP = LocalizationStrings.ColumnName.PR_CN_OFFICE_SERVICE_CAR_CLASS_TOOLTIP; // заголовок для тултипа Автомобильных классов
            PR_CN_OFFICE_SERVICE_CAR_CLASS_WIDTH = 120; // ширина для колонки Автомобильные классы

            // AVALON 7 table CN

            // ----------------------------------- CN_ORDER ---------------------------------

            CN_ORDER_TIME_COUNTDOWN = new EST_Column(ET_ColumnType.Icon, LocalizationStrings.ColumnName.CN_ORDER_TIME_COUNTDOWN, 50);
            // Each EST_Column takes a cell type, a header caption, a width and, optionally, a
            // tooltip. The BUTTON type is used for status-like cells that show an image or react
            // to clicks.
            CN_ORDER_ADDRESS_FROM = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_ADDRESS_FROM, 300);
            // Each EST_Column is a complete column definition: the cell type, the caption, the
            // width and, in the four-argument form, a tooltip. The order grid mixes String cells,
            // such as addresses, with Icon-typed cells for the countdown, status, states, service,
            // service level and SMS state. The pickup address at 300 is twice as wide as the
            // destination at 150.
            CN_ORDER_ADDRESS_TO = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_ADDRESS_TO, 150);
            CN_ORDER_STATUS = new EST_Column(ET_ColumnType.Icon, LocalizationStrings.ColumnName.CN_ORDER_STATUS, 33);
            // Only the first state column passes a tooltip. CN_ORDER_STATE_2 on the next line uses
            // the three-argument form and so gets none.
            CN_ORDER_STATE_1 = new EST_Column(ET_ColumnType.Icon, LocalizationStrings.ColumnName.CN_ORDER_STATE_1, 30, LocalizationStrings.ColumnName.CN_ORDER_STATE_1_TOOLTIP);
            CN_ORDER_STATE_2 = new EST_Column(ET_ColumnType.Icon, LocalizationStrings.ColumnName.CN_ORDER_STATE_2, 30);
            CN_ORDER_SERVICE = new EST_Column(ET_ColumnType.Icon, LocalizationStrings.ColumnName.CN_ORDER_SERVICE, 23);
            // Service and service level are separate Icon columns, 23 and 35 wide, placed side by
            // side.
            CN_ORDER_SERVICE_LEVEL = new EST_Column(ET_ColumnType.Icon, LocalizationStrings.ColumnName.CN_ORDER_SERVICE_LEVEL, 35);   
            // The last status change is a String column 300 wide, as wide as the pickup address.
            CN_ORDER_LAST_CHANGE_STATUS_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_LAST_CHANGE_STATUS_DT, 300);
            // The office column is only 30 wide, so it fits just a short office name.
            CN_ORDER_OFFICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_OFFICE, 30);
            CN_ORDER_TIME_TO = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_TIME_TO, 80, LocalizationStrings.ColumnName.CN_ORDER_TIME_TO_TOOLTIP);
            // At 11, the SMS status column is the narrowest column defined for the order grid.
            CN_ORDER_STATUS_SMS = new EST_Column(ET_ColumnType.Icon, LocalizationStrings.ColumnName.CN_ORDER_STATUS_SMS, 11);
            // The organization and cancel-description columns take tooltips. A cancellation reason
            // at 250 is likely to be cut off, and the tooltip is a separate string from the
            // header.
            CN_ORDER_ORGANIZATION = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_ORGANIZATION, 150, LocalizationStrings.ColumnName.CN_ORDER_ORGANIZATION_TOOLTIP);
            CN_ORDER_CANCEL_DESCRIPTION = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_CANCEL_DESCRIPTION, 250, LocalizationStrings.ColumnName.CN_ORDER_CANCEL_DESCRIPTION_TOOLTIP);
            CN_ORDER_PAY_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_PAY_SUM, 70);
            CN_ORDER_CAR = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_CAR, 150);
            // The order-history columns start here: the organization, a 115-wide time stamp, and
            // the states before and after the change.
            CN_ORDER_HISTORY_ORGANIZATION = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_HISTORY_ORGANIZATION, 100);
            CN_ORDER_HISTORY_DATE_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_HISTORY_DATE_TIME, 115);
            // The start and end states of a history entry are Icon columns 33 wide, the same width
            // as CN_ORDER_STATUS.
            CN_ORDER_HISTORY_STATE_BEGIN = new EST_Column(ET_ColumnType.Icon, LocalizationStrings.ColumnName.CN_ORDER_HISTORY_STATE_BEGIN, 33);
            CN_ORDER_HISTORY_STATE_END = new EST_Column(ET_ColumnType.Icon, LocalizationStrings.ColumnName.CN_ORDER_HISTORY_STATE_END, 33);
            CN_ORDER_HISTORY_ACTION_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_HISTORY_ACTION_NAME, 100);
            CN_ORDER_HISTORY_USER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_HISTORY_USER_NAME, 120);
            // The free-text history info column gets 250, the widest in the history group.
            CN_ORDER_HISTORY_INFO = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_HISTORY_INFO, 250); 

            // ----------------------------------- Analizer ---------------------------------

            CN_ANALIZER_1_OFFICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_OFFICE, 20);
            // The analyzer columns read their captions from LocalizationStrings.AnalizerCN rather
            // than ColumnName. Fields are grouped by the number in their names. In group 1, the
            // counting columns (total, barter, bought, own, shifts, SMS and so on) all share width
            // 39.
            CN_ANALIZER_1_CALLSIGN = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_CALLSIGN, 40);
            CN_ANALIZER_1_DRIVER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_DRIVER_NAME, 180);
            CN_ANALIZER_1_TOTAL_QUANT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_TOTAL_QUANT, 39);
            // The current and original pay-sum columns are both 60 wide with tooltips. Only the
            // tooltip strings distinguish them once their headers are cut off.
            CN_ANALIZER_1_PAY_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_PAY_SUM, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_PAY_SUM_TOOLTIP);
            CN_ANALIZER_1_PAY_SUM_ORIG = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_PAY_SUM_ORIG, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_PAY_SUM_ORIG_TOOLTIP);
            CN_ANALIZER_1_BARTER_QUANT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_BARTER_QUANT, 39);
            CN_ANALIZER_1_BUY_QUANT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_BUY_QUANT, 39);
            CN_ANALIZER_1_OWN_QUANT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_OWN_QUANT, 39);
            // From here to the end of group 1, every count column has a tooltip. The shared width
            // of 39 leaves too little room for the header alone to explain the count.
            CN_ANALIZER_1_DRIVER_SHIFT_QUANT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_DRIVER_SHIFT_QUANT, 39, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_DRIVER_SHIFT_QUANT_TOOLTIP);
            CN_ANALIZER_1_WORK_DRIVER_SHIFT_QUANT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_WORK_DRIVER_SHIFT_QUANT, 39, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_WORK_DRIVER_SHIFT_QUANT_TOOLTIP);
            CN_ANALIZER_1_SMS_QUANT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_SMS_QUANT, 39);
            CN_ANALIZER_1_UNSET_DRIVER_QUANT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_UNSET_DRIVER_QUANT, 39, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_UNSET_DRIVER_QUANT_TOOLTIP);
            CN_ANALIZER_1_CANCEL_ORDER_QUANT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_CANCEL_ORDER_QUANT, 39, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_CANCEL_ORDER_QUANT_TOOLTIP);
            CN_ANALIZER_1_ORDER_PDA_PHONE_QUANT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_ORDER_PDA_PHONE_QUANT, 39, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_ORDER_PDA_PHONE_QUANT_TOOLTIP);
            CN_ANALIZER_1_TRANSFER_FROM_ORDER_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_TRANSFER_FROM_ORDER_COUNT, 39, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_TRANSFER_FROM_ORDER_COUNT_TOOLTIP);
            CN_ANALIZER_1_TRANSFER_TO_ORDER_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_TRANSFER_TO_ORDER_COUNT, 39, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_TRANSFER_TO_ORDER_COUNT_TOOLTIP);
            CN_ANALIZER_1_INTER_CITY_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_INTER_CITY_COUNT, 39, LocalizationStrings.AnalizerCN.CN_ANALIZER_1_INTER_CITY_COUNT_TOOLTIP);
            // Group 2 lists single orders. The service column is 17 wide and both addresses are
            // 260, while the times and sums take 60 to 85.
            CN_ANALIZER_2_SERVICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_SERVICE, 17);
            CN_ANALIZER_2_PHONE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_PHONE, 100);
            CN_ANALIZER_2_OFFICE_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_OFFICE_NAME, 20);
            CN_ANALIZER_2_CALLSIGN_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_CALLSIGN_NAME, 40);
            CN_ANALIZER_2_ADDRESS_FROM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_ADDRESS_FROM, 260);
            CN_ANALIZER_2_ADDRESS_TO = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_ADDRESS_TO, 260);
            CN_ANALIZER_2_ORDER_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_ORDER_TIME, 70);
            CN_ANALIZER_2_BEGIN_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_BEGIN_DT, 70);
            CN_ANALIZER_2_END_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_END_DT, 70);
            CN_ANALIZER_2_TOTAL_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_TOTAL_TIME, 85);
            CN_ANALIZER_2_PAY_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_PAY_SUM, 60);
            CN_ANALIZER_2_PAY_SUM_ORIG = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_PAY_SUM_ORIG, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_PAY_SUM_ORIG_TOOLTIP);
            CN_ANALIZER_2_DISTANCE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_DISTANCE, 60);
            // The two downtime columns, overall and during the ride, are both 85 wide with
            // tooltips. The same pair appears again in groups 12 and 14.
            CN_ANALIZER_2_DOWN_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_DOWN_TIME, 85, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_DOWN_TIME_TOOLTIP);
            CN_ANALIZER_2_DOWN_TIME_DURING_THE_WAY = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_DOWN_TIME_DURING_THE_WAY, 85, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_DOWN_TIME_DURING_THE_WAY_TOOLTIP);
            // These three columns are the only CheckBox cells among the analyzer groups:
            // transfer-from, transfer-to and intercity, each 30 wide with a tooltip.
            CN_ANALIZER_2_IS_TRANSFER_FROM = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_IS_TRANSFER_FROM, 30, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_IS_TRANSFER_FROM_TOOLTIP);
            CN_ANALIZER_2_IS_TRANSFER_TO = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_IS_TRANSFER_TO, 30, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_IS_TRANSFER_TO_TOOLTIP);
            CN_ANALIZER_2_IS_INTER_CITY = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_IS_INTER_CITY, 30, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_IS_INTER_CITY_TOOLTIP);
            // The order, arrival and execution dates are each 70 wide with a tooltip, which gives
            // the full meaning that the narrow headers cannot.
            CN_ANALIZER_2_ORDER_DATE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_ORDER_DATE, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_ORDER_DATE_TOOLTIP);
            CN_ANALIZER_2_DRIVER_ARRIVE_DATE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_DRIVER_ARRIVE_DATE, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_DRIVER_ARRIVE_DATE_TOOLTIP);
            CN_ANALIZER_2_EXECUTE_DATE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_EXECUTE_DATE, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_2_EXECUTE_DATE_TOOLTIP);
            // Group 3 has the service (17, with a tooltip), the organization name and callsign,
            // and the total count.
            CN_ANALIZER_3_SERVICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_3_SERVICE, 17, LocalizationStrings.AnalizerCN.CN_ANALIZER_3_SERVICE_TOOLTIP);
            CN_ANALIZER_3_ORGANIZATION_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_3_ORGANIZATION_NAME, 150);
            // The caption here is a literal, not a LocalizationStrings value, so it shows the same
            // text in every language. The same is true of the callsign and city captions in group
            // 7.
            CN_ANALIZER_3_ORGANIZATION_CALLSIGN = new EST_Column(ET_ColumnType.String, "Позывной", 30);
            CN_ANALIZER_3_TOTAL_QUANT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_3_TOTAL_QUANT, 39);
            // Group 5 has three columns: staff name (200), action name (130) and action count
            // (60). None of them has a tooltip.
            CN_ANALIZER_5_STAFF_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_5_STAFF_NAME, 200);
            CN_ANALIZER_5_ORDER_ACTION_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_5_ORDER_ACTION_NAME, 130);
            CN_ANALIZER_5_TOTAL_ACTION_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_5_TOTAL_ACTION_COUNT, 60);
            // Group 7 repeats group 3's layout and adds order, unassigned-driver and cancellation
            // counts, each 39 wide with a tooltip.
            CN_ANALIZER_7_SERVICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_7_SERVICE, 17, LocalizationStrings.AnalizerCN.CN_ANALIZER_7_SERVICE_TOOLTIP);
            CN_ANALIZER_7_ORGANIZATION_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_7_ORGANIZATION_NAME, 150);
            CN_ANALIZER_7_ORGANIZATION_CALLSIGN = new EST_Column(ET_ColumnType.String, "Позывной", 30);
            // This city caption is the third literal string in group 7 and is not localized. Its
            // width of 100 is a literal as well.
            CN_ANALIZER_7_ORGANIZATION_CITY = new EST_Column(ET_ColumnType.String, "Город", 100);
            CN_ANALIZER_7_ORDER_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_7_ORDER_COUNT, 39, LocalizationStrings.AnalizerCN.CN_ANALIZER_7_ORDER_COUNT_TOOLTIP);
            CN_ANALIZER_7_UNSET_DRIVER_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_7_UNSET_DRIVER_COUNT, 39, LocalizationStrings.AnalizerCN.CN_ANALIZER_7_UNSET_DRIVER_COUNT_TOOLTIP);
            CN_ANALIZER_7_CANCEL_ORDER_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_7_CANCEL_ORDER_COUNT, 39, LocalizationStrings.AnalizerCN.CN_ANALIZER_7_CANCEL_ORDER_COUNT_TOOLTIP);   
            // Group 8 lists orders by organization, with 280-wide addresses. Only the pay sum here
            // has a tooltip.
            CN_ANALIZER_8_ORGANIZATION_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_8_ORGANIZATION_NAME, 150);
            CN_ANALIZER_8_ORGANIZATION_CALLSIGN = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_8_ORGANIZATION_CALLSIGN, 30);
            CN_ANALIZER_8_SERVICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_8_SERVICE, 17);
            CN_ANALIZER_8_PHONE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_8_PHONE, 100);
            CN_ANALIZER_8_ORDER_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_8_ORDER_TIME, 70);
            CN_ANALIZER_8_CLOSE_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_8_CLOSE_DT, 70);
            CN_ANALIZER_8_ADDRESS_FROM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_8_ADDRESS_FROM, 280);
            CN_ANALIZER_8_ADDRESS_TO = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_8_ADDRESS_TO, 280);
            CN_ANALIZER_8_ORDER_INFO = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_8_ORDER_INFO, 160);
            CN_ANALIZER_8_ORDER_PAY_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_8_ORDER_PAY_SUM, 85, LocalizationStrings.AnalizerCN.CN_ANALIZER_8_ORDER_PAY_SUM_TOOLTIP);          
            // Group 10 has the same columns and widths as group 8 except for the pay sum. Changing
            // one group does not change the other.
            CN_ANALIZER_10_ORGANIZATION_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_10_ORGANIZATION_NAME, 150);
            CN_ANALIZER_10_ORGANIZATION_CALLSIGN = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_10_ORGANIZATION_CALLSIGN, 30);
            CN_ANALIZER_10_SERVICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_10_SERVICE, 17);
            CN_ANALIZER_10_PHONE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_10_PHONE, 100);
            CN_ANALIZER_10_ORDER_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_10_ORDER_TIME, 70);
            CN_ANALIZER_10_CLOSE_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_10_CLOSE_DT, 70);
            CN_ANALIZER_10_ADDRESS_FROM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_10_ADDRESS_FROM, 280);
            CN_ANALIZER_10_ADDRESS_TO = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_10_ADDRESS_TO, 280);
            CN_ANALIZER_10_ORDER_INFO = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_10_ORDER_INFO, 160);
            // Group 11 is a per-driver summary: office, callsign, name, total time, sum, count and
            // distance. The office and callsign columns are only 20 wide.
            CN_ANALIZER_11_OFFICE_SHORT_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_11_OFFICE_SHORT_NAME, 20);
            CN_ANALIZER_11_CALLSIGN_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_11_CALLSIGN_NAME, 20);
            CN_ANALIZER_11_DRIVER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_11_DRIVER_NAME, 180);
            CN_ANALIZER_11_TOTAL_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_11_TOTAL_TIME, 85);
            CN_ANALIZER_11_PAY_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_11_PAY_SUM, 70);
            CN_ANALIZER_11_TOTAL_QUANT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_11_TOTAL_QUANT, 39);
            CN_ANALIZER_11_DISTANCE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_11_DISTANCE, 39);
            // Group 12 lists orders with their times, addresses (200), phone, contractor and
            // client. Near the end come the downtime pair and the driver's callsign and name.
            CN_ANALIZER_12_ORDER_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_ORDER_TIME, 70);
            CN_ANALIZER_12_BEGIN_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_BEGIN_TIME, 70);
            CN_ANALIZER_12_END_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_END_TIME, 70);
            CN_ANALIZER_12_ADDRESS_FROM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_ADDRESS_FROM, 200);
            CN_ANALIZER_12_ADDRESS_TO = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_ADDRESS_TO, 200);
            CN_ANALIZER_12_PHONE_NUMBER = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_PHONE_NUMBER, 100);
            CN_ANALIZER_12_CONTRACTOR_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_CONTRACTOR_NAME, 200);
            CN_ANALIZER_12_CLIENT_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_CLIENT_NAME, 200);
            CN_ANALIZER_12_PAY_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_PAY_SUM, 70);
            CN_ANALIZER_12_DISTANCE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_DISTANCE, 39);
            CN_ANALIZER_12_TOTAL_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_TOTAL_TIME, 85);
            CN_ANALIZER_12_DOWN_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_DOWN_TIME, 85, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_DOWN_TIME_TOOLTIP);
            CN_ANALIZER_12_DOWN_TIME_DURING_THE_WAY = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_DOWN_TIME_DURING_THE_WAY, 85, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_DOWN_TIME_DURING_THE_WAY_TOOLTIP);
            CN_ANALIZER_12_CALLSIGN_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_CALLSIGN_NAME, 20);
            CN_ANALIZER_12_DRIVER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_12_DRIVER_NAME, 180);
            // Group 13 summarizes by contractor. It has both a total time and a rounded total
            // time, each 85 wide, and an income sum with a tooltip.
            CN_ANALIZER_13_CONTRACTOR_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_13_CONTRACTOR_NAME, 200);
            CN_ANALIZER_13_CONTRACTOR_PAY_TYPE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_13_CONTRACTOR_PAY_TYPE, 50);
            CN_ANALIZER_13_TOTAL_QUANT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_13_TOTAL_QUANT, 39);
            CN_ANALIZER_13_PAY_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_13_PAY_SUM, 70);
            CN_ANALIZER_13_DISTANCE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_13_DISTANCE, 39);
            CN_ANALIZER_13_TOTAL_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_13_TOTAL_TIME, 85);
            CN_ANALIZER_13_TOTAL_TIME_ROUND = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_13_TOTAL_TIME_ROUND, 85);
            CN_ANALIZER_13_DRIVER_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_13_DRIVER_SUM, 70);
            CN_ANALIZER_13_INCOME_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_13_INCOME_SUM, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_13_INCOME_SUM_TOOLTIP);          
            // Group 14 is the widest analyzer set. It combines the order list of group 12 with the
            // contractor, cost rates, passenger and car details. Most of the columns added after
            // the driver sum carry tooltips.
            CN_ANALIZER_14_OFFICE_SHORT_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_OFFICE_SHORT_NAME, 20);
            CN_ANALIZER_14_CALLSIGN_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_CALLSIGN_NAME, 20);
            CN_ANALIZER_14_DRIVER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_DRIVER_NAME, 180);
            CN_ANALIZER_14_ORDER_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_ORDER_TIME, 70);
            CN_ANALIZER_14_BEGIN_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_BEGIN_TIME, 70);
            CN_ANALIZER_14_END_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_END_TIME, 70);
            CN_ANALIZER_14_ADDRESS_FROM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_ADDRESS_FROM, 200);
            CN_ANALIZER_14_ADDRESS_TO = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_ADDRESS_TO, 200);
            CN_ANALIZER_14_PHONE_NUMBER = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_PHONE_NUMBER, 100);
            CN_ANALIZER_14_CLIENT_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_CLIENT_NAME, 200);
            CN_ANALIZER_14_PAY_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_PAY_SUM, 70);
            CN_ANALIZER_14_DISTANCE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_DISTANCE, 39);
            CN_ANALIZER_14_TOTAL_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_TOTAL_TIME, 85);
            CN_ANALIZER_14_TOTAL_TIME_ROUND = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_TOTAL_TIME_ROUND, 85);
            CN_ANALIZER_14_DOWN_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_DOWN_TIME, 85, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_DOWN_TIME_TOOLTIP);
            CN_ANALIZER_14_DOWN_TIME_DURING_THE_WAY = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_DOWN_TIME_DURING_THE_WAY, 85, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_DOWN_TIME_DURING_THE_WAY_TOOLTIP);
            CN_ANALIZER_14_ORGANIZATION_BUYER = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_ORGANIZATION_BUYER, 150);
            CN_ANALIZER_14_DRIVER_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_DRIVER_SUM, 70);
            CN_ANALIZER_14_INCOME_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_INCOME_SUM, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_INCOME_SUM_TOOLTIP);
            CN_ANALIZER_14_CONTRACTOR_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_CONTRACTOR_NAME, 200);
            CN_ANALIZER_14_CONTRACTOR_PAY_TYPE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_CONTRACTOR_PAY_TYPE, 50);
            // The hourly, per-kilometre and per-minute-of-downtime costs are each 70 wide with a
            // tooltip, so the rate used can be shown next to the totals.
            CN_ANALIZER_14_HOUR_COST = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_HOUR_COST, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_HOUR_COST_TOOLTIP);
            CN_ANALIZER_14_KM_COST = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_KM_COST, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_KM_COST_TOOLTIP);
            CN_ANALIZER_14_MINUTE_IN_DOWN_COST = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_MINUTE_IN_DOWN_COST, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_MINUTE_IN_DOWN_COST_TOOLTIP);
            CN_ANALIZER_14_PASSENGER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_PASSENGER_NAME, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_PASSENGER_NAME_TOOLTIP);
            // The service id column is 17 wide, the same as the service columns of the other
            // groups, and has no tooltip.
            CN_ANALIZER_14_ID_SERVICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_ID_SERVICE, 17);
            CN_ANALIZER_14_CAR_MODEL = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_CAR_MODEL, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_CAR_MODEL_TOOLTIP);
            CN_ANALIZER_14_REGNUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_REGNUM, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_REGNUM_TOOLTIP);
            CN_ANALIZER_14_CAR_CLASS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_CAR_CLASS, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_CAR_CLASS_TOOLTIP);
            CN_ANALIZER_14_ORDER_INFO = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_ORDER_INFO, 150, LocalizationStrings.AnalizerCN.CN_ANALIZER_14_ORDER_INFO_TOOLTIP);
            // Group 15 covers orders whose driver was removed. It has the time, type and
            // description of the removal, then the office and callsign at width 20.
            CN_ANALIZER_15_SERVICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_SERVICE, 17);
            CN_ANALIZER_15_ORGANIZATION_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_ORGANIZATION_NAME, 150);
            CN_ANALIZER_15_ORGANIZATION_CALLSIGN = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_ORGANIZATION_CALLSIGN, 30);
            CN_ANALIZER_15_STATUS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_STATUS, 30);
            CN_ANALIZER_15_PHONE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_PHONE, 100);
            CN_ANALIZER_15_ORDER_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_ORDER_TIME, 70);
            CN_ANALIZER_15_LAST_CHANGE_STATUS_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_LAST_CHANGE_STATUS_DT, 70);
            CN_ANALIZER_15_ADDRESS_FROM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_ADDRESS_FROM, 200);
            CN_ANALIZER_15_ADDRESS_TO = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_ADDRESS_TO, 200);
            CN_ANALIZER_15_ORDER_INFO = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_ORDER_INFO, 100);
            CN_ANALIZER_15_UNSET_DRIVER_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_UNSET_DRIVER_DT, 70);
            CN_ANALIZER_15_UNSET_DRIVER_TYPE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_UNSET_DRIVER_TYPE, 70);
            CN_ANALIZER_15_UNSET_DRIVER_DESCRIPTION = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_UNSET_DRIVER_DESCRIPTION, 70);
            CN_ANALIZER_15_OFFICE_SHORT_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_OFFICE_SHORT_NAME, 20);
            CN_ANALIZER_15_CALLSIGN_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_15_CALLSIGN_NAME, 20);
            // Group 16 mirrors group 15 for cancelled orders: cancel time, type and description,
            // each 70 wide.
            CN_ANALIZER_16_ORGANIZATION_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_16_ORGANIZATION_NAME, 150);
            CN_ANALIZER_16_ORGANIZATION_CALLSIGN = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_16_ORGANIZATION_CALLSIGN, 30);
            CN_ANALIZER_16_SERVICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_16_SERVICE, 17);
            CN_ANALIZER_16_PHONE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_16_PHONE, 100);
            CN_ANALIZER_16_ORDER_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_16_ORDER_TIME, 70);
            CN_ANALIZER_16_CANCEL_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_16_CANCEL_DT, 70);
            CN_ANALIZER_16_CANCEL_TYPE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_16_CANCEL_TYPE, 70);
            CN_ANALIZER_16_CANCEL_DESCRIPTION = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_16_CANCEL_DESCRIPTION, 70);
            CN_ANALIZER_16_ADDRESS_FROM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_16_ADDRESS_FROM, 200);
            CN_ANALIZER_16_ADDRESS_TO = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_16_ADDRESS_TO, 200);
            CN_ANALIZER_16_ORDER_INFO = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_16_ORDER_INFO, 100);
            // Group 21 is per account: the account id (80, with a tooltip), office, callsign,
            // client, count and driver sum.
            CN_ANALIZER_21_ID_ACCOUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_21_ID_ACCOUNT, 80, LocalizationStrings.AnalizerCN.CN_ANALIZER_21_ID_ACCOUNT_TOOLTIP);
            CN_ANALIZER_21_OFFICE_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_21_OFFICE_NAME, 50);
            CN_ANALIZER_21_CALLSIGN_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_21_CALLSIGN_NAME, 40);
            CN_ANALIZER_21_CLIENT_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_21_CLIENT_NAME, 200);
            CN_ANALIZER_21_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_21_COUNT, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_21_COUNT_TOOLTIP);
            CN_ANALIZER_21_DRIVER_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_21_DRIVER_SUM, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_21_DRIVER_SUM_TOOLTIP);
            // Group 22 shows payments made through a cash terminal: processing and payment dates,
            // the receipt number, the terminal number, address and organization, and the driver
            // sum. Every column has a tooltip.
            CN_ANALIZER_22_PROCESS_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_PROCESS_DT, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_PROCESS_DT_TOOLTIP);
            CN_ANALIZER_22_PAY_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_PAY_DT, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_PAY_DT_TOOLTIP);
            CN_ANALIZER_22_NUMCHECK = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_NUMCHECK, 90, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_NUMCHECK_TOOLTIP);
            CN_ANALIZER_22_MULTICASH_NUMBER = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_MULTICASH_NUMBER, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_MULTICASH_NUMBER_TOOLTIP);
            CN_ANALIZER_22_MULTICASH_ADDRESS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_MULTICASH_ADDRESS, 300, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_MULTICASH_ADDRESS_TOOLTIP);
            CN_ANALIZER_22_DRIVER_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_DRIVER_SUM, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_DRIVER_SUM_TOOLTIP);
            CN_ANALIZER_22_MULTICASH_ORG_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_MULTICASH_ORG_NAME, 90, LocalizationStrings.AnalizerCN.CN_ANALIZER_22_MULTICASH_ORG_NAME_TOOLTIP);
            // Group 23 is a summary table in which every column is 70 wide. Only the PDA status,
            // count and average count carry tooltips.
            CN_ANALIZER_23_TRADE_STATUS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_TRADE_STATUS, 70);
            CN_ANALIZER_23_PDA_STATUS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_PDA_STATUS, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_PDA_STATUS_TOOLTIP);
            CN_ANALIZER_23_ORDER_STATUS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_ORDER_STATUS, 70);
            CN_ANALIZER_23_SERVICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_SERVICE, 70);
            // The service-level caption is a literal string rather than a LocalizationStrings
            // value, unlike its neighbours, so it does not change with the language.
            CN_ANALIZER_23_SERVICELEVEL = new EST_Column(ET_ColumnType.String, "Уровень сервиса", 70);
            CN_ANALIZER_23_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_COUNT, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_COUNT_TOOLTIP);
            CN_ANALIZER_23_OFFICE_CALL = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_OFFICE_CALL, 70);
            CN_ANALIZER_23_IS_NEW_CLIENT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_IS_NEW_CLIENT, 70);
            CN_ANALIZER_23_AVG_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_AVG_COUNT, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_AVG_COUNT_TOOLTIP);
            CN_ANALIZER_23_OFFICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_OFFICE, 70);
            CN_ANALIZER_23_ORDER_SOURCE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_ORDER_SOURCE, 70);
            CN_ANALIZER_23_CITY = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_23_CITY, 70);
            // Group 24 breaks payments down by type. The pay-type column at 400 is the widest
            // analyzer column. Debit and credit counts and sums are followed by
            // CN_ANALIZER_24_PAY_SUM_CR_DB.
            CN_ANALIZER_24_OFFICE_CALL_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_OFFICE_CALL_NAME, 50);
            CN_ANALIZER_24_OFFICE_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_OFFICE_NAME, 50);
            CN_ANALIZER_24_SERVICE_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_SERVICE_NAME, 50);
            CN_ANALIZER_24_PAY_TYPE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_PAY_TYPE, 400);
            CN_ANALIZER_24_PAY_CLASS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_PAY_CLASS, 100, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_PAY_CLASS_TOOLTIP);
            CN_ANALIZER_24_PAY_COUNT_DB = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_PAY_COUNT_DB, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_PAY_COUNT_DB_TOOLTIP);
            CN_ANALIZER_24_PAY_COUNT_CR = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_PAY_COUNT_CR, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_PAY_COUNT_CR_TOOLTIP);
            CN_ANALIZER_24_PAY_SUM_DB = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_PAY_SUM_DB, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_PAY_SUM_DB_TOOLTIP);
            CN_ANALIZER_24_PAY_SUM_CR = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_PAY_SUM_CR, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_PAY_SUM_CR_TOOLTIP);
            CN_ANALIZER_24_PAY_SUM_CR_DB = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_PAY_SUM_CR_DB, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_24_PAY_SUM_CR_DB_TOOLTIP);
            // Group 25 covers incoming calls per call office: the name (150), the total, the
            // priority and the order count.
            CN_ANALIZER_25_OFFICE_CALL_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_25_OFFICE_CALL_NAME, 150);
            CN_ANALIZER_25_TOTAL_CALLS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_25_TOTAL_CALLS, 70);
            CN_ANALIZER_25_OFFICE_CALL_PRIORITY = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_25_OFFICE_CALL_PRIORITY, 65, LocalizationStrings.AnalizerCN.CN_ANALIZER_25_OFFICE_CALL_PRIORITY_TOOLTIP);
            CN_ANALIZER_25_ORDER_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_25_ORDER_COUNT, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_25_ORDER_COUNT_TOOLTIP);
            // This run of columns has no group number. Each one passes its caption again as the
            // tooltip, so hovering shows the same text as the header.
            CN_ANALIZER_ORDERS_TAKEN = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_ORDERS_TAKEN, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_ORDERS_TAKEN);
            CN_ANALIZER_ACCEPTED = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_ACCEPTED, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_ACCEPTED);
            CN_ANALIZER_ACCEPTED_PERCENT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_ACCEPTED_PERCENT, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_ACCEPTED_PERCENT);
            CN_ANALIZER_MISSED = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_MISSED, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_MISSED);
            CN_ANALIZER_MISSED_PERCENT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_MISSED_PERCENT, 65, LocalizationStrings.AnalizerCN.CN_ANALIZER_MISSED_PERCENT);
            CN_ANALIZER_CANCELED = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_CANCELED, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_CANCELED);
            CN_ANALIZER_CANCELED_PERCENT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_CANCELED_PERCENT, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_CANCELED_PERCENT);
            CN_ANALIZER_BUSY = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_BUSY, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_BUSY);
            CN_ANALIZER_BUSY_PERCENT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_BUSY_PERCENT, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_BUSY_PERCENT);
            CN_ANALIZER_TECH_ERROR = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_TECH_ERROR, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_TECH_ERROR);
            CN_ANALIZER_TECH_ERROR_PERCENT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_TECH_ERROR_PERCENT, 60, LocalizationStrings.AnalizerCN.CN_ANALIZER_TECH_ERROR_PERCENT);
            CN_ANALIZER_CONVERSION_PERCENT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_CONVERSION_PERCENT, 80, LocalizationStrings.AnalizerCN.CN_ANALIZER_CONVERSION_PERCENT);
            // The last two group 25 columns are added here, after the call-result columns: a
            // 30-wide percent and a 100-wide count, each with its own tooltip.
            CN_ANALIZER_25_PERCENT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_25_PERCENT, 30, LocalizationStrings.AnalizerCN.CN_ANALIZER_25_PERCENT_TOOLTIP);
            CN_ANALIZER_25_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_25_COUNT, 100, LocalizationStrings.AnalizerCN.CN_ANALIZER_25_COUNT_TOOLTIP);
            // Group 26 has two columns: staff name (200, with a tooltip) and pay sum (80).
            CN_ANALIZER_26_STAFF_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_26_STAFF_NAME, 200, LocalizationStrings.AnalizerCN.CN_ANALIZER_26_STAFF_NAME_TOOLTIP);
            CN_ANALIZER_26_PAY_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_26_PAY_SUM, 80);
            // Group 27 splits quantities and percentages into call, SMS and mixed, all 80 wide.
            // Only the interval column has no tooltip.
            CN_ANALIZER_27_INTERVAL = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_27_INTERVAL, 80);
            CN_ANALIZER_27_QUANTITY_CALL = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_27_QUANTITY_CALL, 80, LocalizationStrings.AnalizerCN.CN_ANALIZER_27_QUANTITY_CALL_TOOLTIP);
            CN_ANALIZER_27_QUANTITY_SMS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_27_QUANTITY_SMS, 80, LocalizationStrings.AnalizerCN.CN_ANALIZER_27_QUANTITY_SMS_TOOLTIP);
            CN_ANALIZER_27_QUANTITY_MIX = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_27_QUANTITY_MIX, 80, LocalizationStrings.AnalizerCN.CN_ANALIZER_27_QUANTITY_MIX_TOOLTIP);
            CN_ANALIZER_27_PERCENT_CALL = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_27_PERCENT_CALL, 80, LocalizationStrings.AnalizerCN.CN_ANALIZER_27_PERCENT_CALL_TOOLTIP);
            CN_ANALIZER_27_PERCENT_SMS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_27_PERCENT_SMS, 80, LocalizationStrings.AnalizerCN.CN_ANALIZER_27_PERCENT_SMS_TOOLTIP);
            CN_ANALIZER_27_PERCENT_MIX = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_27_PERCENT_MIX, 80, LocalizationStrings.AnalizerCN.CN_ANALIZER_27_PERCENT_MIX_TOOLTIP);
            // Group 28 has the office, a driver count and a driver average, each 80 wide.
            CN_ANALIZER_28_OFFICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_28_OFFICE, 80);
            CN_ANALIZER_28_DRIVER_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_28_DRIVER_COUNT, 80, LocalizationStrings.AnalizerCN.CN_ANALIZER_28_DRIVER_COUNT_TOOLTIP);
            CN_ANALIZER_28_DRIVER_AVERAGE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_28_DRIVER_AVERAGE, 80, LocalizationStrings.AnalizerCN.CN_ANALIZER_28_DRIVER_AVERAGE_TOOLTIP);
            // Group 29 counts cancellations by call office, service, cancellation class and type,
            // with a total and an average, all 70 wide.
            CN_ANALIZER_29_OFFICE_CALL = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_29_OFFICE_CALL, 70);
            CN_ANALIZER_29_SERVICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_29_SERVICE, 70);
            CN_ANALIZER_29_CANCEL_CLASS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_29_CANCEL_CLASS, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_29_CANCEL_CLASS_TOOLTIP);
            CN_ANALIZER_29_CANCEL_TYPE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_29_CANCEL_TYPE, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_29_CANCEL_TYPE_TOOLTIP);
            CN_ANALIZER_29_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_29_COUNT, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_29_COUNT_TOOLTIP);
            CN_ANALIZER_29_AVG_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_29_AVG_COUNT, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_29_AVG_COUNT_TOOLTIP);
            // The client payment columns pass their caption again as the tooltip, like the
            // call-result columns above.
            CN_ANALIZER_CLIENT_PAY_COUNT_CALLOFFICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_CALLOFFICE, 200, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_CALLOFFICE);
            CN_ANALIZER_CLIENT_PAY_COUNT_TYPE_PAY = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_TYPE_PAY, 300, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_TYPE_PAY);
            CN_ANALIZER_CLIENT_PAY_COUNT_COUNTPAY = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_COUNTPAY, 140, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_COUNTPAY);  
            CN_ANALIZER_CLIENT_PAY_COUNT_SUM_DEBET = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_DEBET, 140, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_DEBET);
            // The credit-sum field reads the ..._SUM_KREDIT key, so the field name and the key
            // name differ in spelling. Anyone searching the strings for CREDIT will not find it.
            CN_ANALIZER_CLIENT_PAY_COUNT_SUM_CREDIT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_KREDIT, 140, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_KREDIT);
            CN_ANALIZER_CLIENT_PAY_COUNT_TOTAL = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_TOTAL, 140, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_TOTAL);
            // The start and end balance fields read keys named BALANCE_START and BALANCE_END,
            // although the fields are named SALDO. The next field reads a key named SUM_CAN_USE.
            CN_ANALIZER_CLIENT_PAY_COUNT_SALDO_START = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_BALANCE_START, 140, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_BALANCE_START);
            CN_ANALIZER_CLIENT_PAY_COUNT_SALDO_END = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_BALANCE_END, 140, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_BALANCE_END);
            CN_ANALIZER_CLIENT_PAY_COUNT_SUM_AVILABLE_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_CAN_USE, 220, LocalizationStrings.AnalizerCN.CN_ANALIZER_CLIENT_PAY_COUNT_SUM_CAN_USE);
            // The partner-program columns also repeat the caption as the tooltip. Widths range
            // from 70 for the order count to 170 for the call-office phone and the city.
            CN_ANALIZER_PARTNER_PROGRAM_PERIOD = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_PERIOD, 100, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_PERIOD);
            CN_ANALIZER_PARTNER_PROGRAM_CALLOFFICE_PHONE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_CALLOFFICE_PHONE, 170, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_CALLOFFICE_PHONE);
            CN_ANALIZER_PARTNER_PROGRAM_CITY = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_CITY, 170, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_CITY);
            CN_ANALIZER_PARTNER_PROGRAM_CANSEL_ORDERS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_CANSEL_ORDERS, 100, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_CANSEL_ORDERS);
            CN_ANALIZER_PARTNER_PROGRAM_DONE_ORDERS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_DONE_ORDERS, 100, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_DONE_ORDERS);
            CN_ANALIZER_PARTNER_PROGRAM_REFERER_PHONE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_REFERER_PHONE, 150, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_REFERER_PHONE);
            CN_ANALIZER_PARTNER_PROGRAM_REFCODE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_REFCODE, 100, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_REFCODE);
            CN_ANALIZER_PARTNER_PROGRAM_COUNT_ORDERS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_COUNT_ORDERS, 70, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_COUNT_ORDERS);
            CN_ANALIZER_PARTNER_PROGRAM_INCOME_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_INCOME_SUM, 110, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_INCOME_SUM);
            CN_ANALIZER_PARTNER_PROGRAM_COUNT_INVITE_CLIENT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_COUNT_INVITE_CLIENT, 100, LocalizationStrings.AnalizerCN.CN_ANALIZER_PARTNER_PROGRAM_COUNT_INVITE_CLIENT);

            // ----------------------------------- Report -----------------------------------
            CN_REPORT_DRIVER_CAR_OFFICE_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_CAR_OFFICE_NAME, 80);
            CN_REPORT_DRIVER_CAR_CALLSIGN_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_CAR_CALLSIGN_NAME, 40);
            CN_REPORT_DRIVER_CAR_DRIVER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_CAR_DRIVER_NAME, 200);
            CN_REPORT_DRIVER_CAR_CAR_MODEL_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_CAR_CAR_MODEL_NAME, 150);
            CN_REPORT_DRIVER_CAR_CAR_REGNUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_CAR_CAR_REGNUM, 100);
            CN_REPORT_DRIVER_CAR_CAR_COLOR_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_CAR_CAR_COLOR_NAME, 80);
            CN_REPORT_DRIVER_CAR_IS_DEFAULT = new EST_Column(ET_ColumnType.Icon, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_CAR_IS_DEFAULT, 40);

            // The interaction-parameter report names two organizations side by side, each by
            // callsign and name, followed by a 300-wide parameter name and an 80-wide value.
            CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_CALLSIGN = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_CALLSIGN, 80);
            CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION_NAME, 150);
            CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_CALLSIGN = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_CALLSIGN, 80);
            CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_INTER_PARAM_VALUES_ORGANIZATION2_NAME, 150);
            CN_REPORT_INTER_PARAM_VALUES_PARAM_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_INTER_PARAM_VALUES_PARAM_NAME, 300);
            CN_REPORT_INTER_PARAM_VALUES_PARAM_VALUE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_INTER_PARAM_VALUES_PARAM_VALUE, 80);
            CN_REPORT_INTER_PARAM_VALUES_SHORT_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_INTER_PARAM_VALUES_SHORT_NAME, 80);

            // The driver report gives the name 300 of width, while the phone and PDA flag columns
            // get 20. The flags are String columns, not CheckBox, and the header is backed up by a
            // tooltip.
            CN_REPORT_DRIVER_OFFICE_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_OFFICE_NAME, 80);
            CN_REPORT_DRIVER_CALLSIGN_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_CALLSIGN_NAME, 40);
            CN_REPORT_DRIVER_DRIVER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_DRIVER_NAME, 300);
            CN_REPORT_DRIVER_IS_PHONE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_IS_PHONE, 20, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_IS_PHONE_TOOLTIP);
            CN_REPORT_DRIVER_IS_PDA = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_IS_PDA, 20, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_IS_PDA_TOOLTIP);
            CN_REPORT_DRIVER_ACCOUNT_SALDO = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_ACCOUNT_SALDO, 80, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_ACCOUNT_SALDO_TOOLTIP);
            CN_REPORT_DRIVER_RATE_VALUE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_RATE_VALUE, 40, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_RATE_VALUE_TOOLTIP);
            CN_REPORT_DRIVER_RATE_DATE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_RATE_DATE, 74, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_RATE_DATE_TOOLTIP);
            CN_REPORT_DRIVER_ACCEPT_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_ACCEPT_DT, 74, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_ACCEPT_DT_TOOLTIP);

            // Three driver phone columns of 100 each. Only the alternative mobile number has a
            // tooltip.
            CN_REPORT_DRIVER_PHONE_HOME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_PHONE_HOME, 100);
            CN_REPORT_DRIVER_PHONE_MOBILE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_PHONE_MOBILE, 100);
            CN_REPORT_DRIVER_PHONE_MOBILE_ALTENATIVE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_PHONE_MOBILE_ALTENATIVE, 100, LocalizationStrings.AnalizerCN.CN_REPORT_DRIVER_PHONE_MOBILE_ALTENATIVE_TOOLTIP);

            // These five captions are English literals, not LocalizationStrings values, so the
            // dial-prefix report shows them in every language.
            CN_REPORT_DIAL_PREFIX_CITY_NAME = new EST_Column(ET_ColumnType.String, "City", 200);
            CN_REPORT_DIAL_PREFIX_ORGANIZATION_NAME = new EST_Column(ET_ColumnType.String, "Company", 200);
            CN_REPORT_DIAL_PREFIX_CALLOFFICE_NAME = new EST_Column(ET_ColumnType.String, "Taxi service", 200);
            CN_REPORT_DIAL_PREFIX_PREFIX_TYPE = new EST_Column(ET_ColumnType.String, "Type", 150);
            CN_REPORT_DIAL_PREFIX_PREFIX = new EST_Column(ET_ColumnType.String, "Prefix", 75);

            // The work-shift report lists who opened and closed each shift and when, whether it is
            // closed (200 wide), the car and the shift id. Every column has a tooltip.
            CN_REPORT_WORK_DRIVER_SHIFT_BEGIN_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_BEGIN_DT, 110, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_BEGIN_DT_TOOLTIP);
            CN_REPORT_WORK_DRIVER_SHIFT_ID_USER = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_ID_USER, 100, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_ID_USER_TOOLTIP);
            CN_REPORT_WORK_DRIVER_SHIFT_END_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_END_DT, 110, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_END_DT_TOOLTIP);
            CN_REPORT_WORK_DRIVER_SHIFT_ID_USER_END = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_ID_USER_END, 100, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_ID_USER_END_TOOLTIP);
            CN_REPORT_WORK_DRIVER_SHIFT_IS_CLOSED = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_IS_CLOSED, 200, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_IS_CLOSED_TOOLTIP);
            CN_REPORT_WORK_DRIVER_SHIFT_CAR_REGNUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_CAR_REGNUM, 70, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_CAR_REGNUM_TOOLTIP);
            CN_REPORT_WORK_DRIVER_SHIFT_CAR_MODEL_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_CAR_MODEL_NAME, 100, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_CAR_MODEL_NAME_TOOLTIP);
            CN_REPORT_WORK_DRIVER_SHIFT_CAR_COLOR_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_CAR_COLOR_NAME, 100, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_CAR_COLOR_NAME_TOOLTIP);
            CN_REPORT_WORK_DRIVER_SHIFT_ID_DRIVER_SHIFT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_ID_DRIVER_SHIFT, 100, LocalizationStrings.AnalizerCN.CN_REPORT_WORK_DRIVER_SHIFT_ID_DRIVER_SHIFT_TOOLTIP);

            // The staff payment-period report repeats the office, callsign and name columns of the
            // driver reports, followed by the package (250) and its begin and end dates (74).
            CN_REPORT_STAFF_PERIOD_PAYMENT_OFFICE_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_PERIOD_PAYMENT_OFFICE_NAME, 80);
            CN_REPORT_STAFF_PERIOD_PAYMENT_CALLSIGN_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_PERIOD_PAYMENT_CALLSIGN_NAME, 40);
            CN_REPORT_STAFF_PERIOD_PAYMENT_DRIVER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_PERIOD_PAYMENT_DRIVER_NAME, 200);
            CN_REPORT_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_PERIOD_PAYMENT_PERIOD_PAYMENT, 250);
            CN_REPORT_STAFF_PERIOD_PAYMENT_BEGIN_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_PERIOD_PAYMENT_BEGIN_DT, 74, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_PERIOD_PAYMENT_BEGIN_DT_TOOLTIP);
            CN_REPORT_STAFF_PERIOD_PAYMENT_END_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_PERIOD_PAYMENT_END_DT, 74, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_PERIOD_PAYMENT_END_DT_TOOLTIP);

            // The staff rent report combines driver and car columns.
            // CN_REPORT_STAFF_RENT_READ_ONLY is an Icon column with a tooltip, and the begin and
            // end dates are 74 wide.
            CN_REPORT_STAFF_RENT_OFFICE_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_RENT_OFFICE_NAME, 80);
            CN_REPORT_STAFF_RENT_CALLSIGN_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_RENT_CALLSIGN_NAME, 40);
            CN_REPORT_STAFF_RENT_DRIVER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_RENT_DRIVER_NAME, 200);
            CN_REPORT_STAFF_RENT_CAR_MODEL_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_RENT_CAR_MODEL_NAME, 150);
            CN_REPORT_STAFF_RENT_CAR_REGNUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_RENT_CAR_REGNUM, 100);
            CN_REPORT_STAFF_RENT_CAR_COLOR_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_RENT_CAR_COLOR_NAME, 80);
            CN_REPORT_STAFF_RENT_READ_ONLY = new EST_Column(ET_ColumnType.Icon, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_RENT_READ_ONLY, 40, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_RENT_READ_ONLY_TOOLTIP);
            CN_REPORT_STAFF_RENT_BEGIN_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_RENT_BEGIN_DT, 74, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_RENT_BEGIN_DT_TOOLTIP);
            CN_REPORT_STAFF_RENT_END_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_RENT_END_DT, 74, LocalizationStrings.AnalizerCN.CN_REPORT_STAFF_RENT_END_DT_TOOLTIP);

            // The auto-assign offers report has counts per status (accepted, declined, expired,
            // recalled) and per-offer details such as reaction time and distance. It ends with a
            // GPS group column that has no tooltip.
            CN_REPORT_AUTOASSIGN_OFFERS_OFFER_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_COUNT, 70, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_COUNT_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_OFFER_AVG_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_AVG_COUNT, 70, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_AVG_COUNT_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_CALLSIGN_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_CALLSIGN_NAME, 50, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_CALLSIGN_NAME_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_DRIVER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_DRIVER_NAME, 150, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_DRIVER_NAME_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_ACCEPT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_ACCEPT, 70, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_ACCEPT_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_DECLINED = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_DECLINED, 70, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_DECLINED_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_EXPIRED = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_EXPIRED, 70, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_EXPIRED_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_RECALL = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_RECALL, 70, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS_RECALL_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_LOYALITY = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_LOYALITY, 70, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_LOYALITY_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_ORDER_ID = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_ORDER_ID, 100, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_ORDER_ID_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_OFFER_STATUS, 100);
            CN_REPORT_AUTOASSIGN_OFFERS_CREATE_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_CREATE_DT, 110, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_CREATE_DT_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_CHANGE_STATUS_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_CHANGE_STATUS_DT, 110, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_CHANGE_STATUS_DT_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_REACTION_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_REACTION_TIME, 70, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_REACTION_TIME_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_DISTANCE = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_DISTANCE, 70, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_DISTANCE_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_DESCRIPTION = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_DESCRIPTION, 200, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_DESCRIPTION_TOOLTIP);
            CN_REPORT_AUTOASSIGN_OFFERS_GPS_GROUP = new EST_Column(ET_ColumnType.String, LocalizationStrings.AnalizerCN.CN_REPORT_AUTOASSIGN_OFFERS_GPS_GROUP, 70);
            // ------------------------ CN_ORGANIZATION -------------------------

            CN_ORGANIZATION_CALLSIGN = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORGANIZATION_CALLSIGN, 40);

            // ------------------------- CN_DRIVER ---------------------------

            CN_DRIVER_CALLSIGN = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DRIVER_CALLSIGN, 40);

            // ------------------------- CN_PHONE ----------------------------

            CN_PHONE_NUMBER = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_PHONE_NUMBER, 150);
            // The caption is a literal "Button2", not a localized string, and the column is an
            // Icon cell 20 wide.
            CN_PHONE_CANCEL = new EST_Column(ET_ColumnType.Icon, "Button2", 20);

            // ------------------------ CN_STAFF_HISTORY ---------------------

            CN_STAFF_HISTORY_ORGANIZATION = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_ORGANIZATION, 150, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_ORGANIZATION_TOOLTIP);
            // The staff-history match columns are CheckBox cells 23 wide, one per compared field:
            // names, birth date, insurance, tax number and document series, number and date. Each
            // one passes its caption again as its tooltip.
            CN_STAFF_HISTORY_LAST_NAME_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_LAST_NAME_EQUAL, 23, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_LAST_NAME_EQUAL);
            CN_STAFF_HISTORY_FIRST_NAME_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_FIRST_NAME_EQUAL, 23, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_FIRST_NAME_EQUAL);
            CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL, 23, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_MIDDLE_NAME_EQUAL);
            CN_STAFF_HISTORY_BIRTH_DATE_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_BIRTH_DATE_EQUAL, 23, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_BIRTH_DATE_EQUAL);
            CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL, 23, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_PENSION_INSURANCE_EQUAL);
            CN_STAFF_HISTORY_TAX_NUM_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_TAX_NUM_EQUAL, 23, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_TAX_NUM_EQUAL);
            CN_STAFF_HISTORY_DOC_SER_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_DOC_SER_EQUAL, 23, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_DOC_SER_EQUAL);
            CN_STAFF_HISTORY_DOC_NUM_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_DOC_NUM_EQUAL, 23, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_DOC_NUM_EQUAL);
            CN_STAFF_HISTORY_DOC_DATE_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_DOC_DATE_EQUAL, 23, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_DOC_DATE_EQUAL);

            // The accept and dismiss dates are 72 wide. The dismissal type and info columns
            // follow, at 100 and 150.
            CN_STAFF_HISTORY_ACCEPT_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_ACCEPT_DT, 72, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_ACCEPT_DT);
            CN_STAFF_HISTORY_DISMISS_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_DISMISS_DT, 72, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_DISMISS_DT);
            CN_STAFF_HISTORY_DISMISS_TYPE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_DISMISS_TYPE, 100, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_DISMISS_TYPE);
            CN_STAFF_HISTORY_DISMISS_INFO = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_DISMISS_INFO, 150, LocalizationStrings.ColumnName.CN_STAFF_HISTORY_DISMISS_INFO);

            // ------------------------ CN_STAFF_PAY ----------------------------

            CN_STAFF_PAY_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_PAY_DT, 110);
            // The staff payment ledger has a date, type, text, opening balance, debit, credit,
            // closing balance and user. Only the four money columns carry tooltips.
            CN_STAFF_PAY_PAY_TYPE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_PAY_PAY_TYPE, 300);
            CN_STAFF_PAY_PAY_TEXT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_PAY_PAY_TEXT, 350);
            CN_STAFF_PAY_SALDO_BEGIN = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_PAY_SALDO_BEGIN, 70, LocalizationStrings.ColumnName.CN_STAFF_PAY_SALDO_BEGIN_TOOLTIP);
            CN_STAFF_PAY_PAY_SUM_DB = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_PAY_PAY_SUM_DB, 70, LocalizationStrings.ColumnName.CN_STAFF_PAY_PAY_SUM_DB_TOOLTIP);
            CN_STAFF_PAY_PAY_SUM_CR = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_PAY_PAY_SUM_CR, 70, LocalizationStrings.ColumnName.CN_STAFF_PAY_PAY_SUM_CR_TOOLTIP);
            CN_STAFF_PAY_SALDO_END = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_PAY_SALDO_END, 70, LocalizationStrings.ColumnName.CN_STAFF_PAY_SALDO_END_TOOLTIP);
            CN_STAFF_PAY_USER = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_PAY_USER, 200);

            // The account ledger repeats the staff ledger's money columns and adds a count,
            // contractor, difference and organization. Its text column is 600 wide, the widest in
            // the file.
            CN_ACCOUNT_PAY_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_DT, 110);
            CN_ACCOUNT_PAY_PAY_TYPE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_PAY_TYPE, 300);
            CN_ACCOUNT_PAY_PAY_TEXT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_PAY_TEXT, 600);
            CN_ACCOUNT_PAY_SALDO_BEGIN = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_SALDO_BEGIN, 70, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_SALDO_BEGIN_TOOLTIP);
            CN_ACCOUNT_PAY_PAY_SUM_DB = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_PAY_SUM_DB, 70, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_PAY_SUM_DB_TOOLTIP);
            CN_ACCOUNT_PAY_PAY_SUM_CR = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_PAY_SUM_CR, 70, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_PAY_SUM_CR_TOOLTIP);
            CN_ACCOUNT_PAY_SALDO_END = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_SALDO_END, 70, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_SALDO_END_TOOLTIP);
            CN_ACCOUNT_PAY_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_COUNT, 70, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_COUNT_TOOLTIP);
            CN_ACCOUNT_PAY_CONTRACTOR_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_CONTRACTOR_NAME, 100);
            CN_ACCOUNT_PAY_USER = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_USER, 200, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_USER_TOOLTIP);
            CN_ACCOUNT_PAY_PAY_SUM_DIF = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_PAY_SUM_DIF, 70, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_PAY_SUM_DIF_TOOLTIP);
            CN_ACCOUNT_PAY_ORGANIZATION = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ACCOUNT_PAY_ORGANIZATION, 100);

            // ------------------------ CN_ORDER_PAY ----------------------------

            CN_ORDER_PAY_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_PAY_DT, 110);
            // The order payment columns have no tooltips. The pay sum is last at 70, after the
            // 200-wide user, contractor and organization names.
            CN_ORDER_PAY_PAY_TYPE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_PAY_PAY_TYPE, 200);
            CN_ORDER_PAY_PAY_TEXT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_PAY_PAY_TEXT, 350);
            CN_ORDER_PAY_USER = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_PAY_USER, 200);
            CN_ORDER_PAY_CONTRACTOR_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_PAY_CONTRACTOR_NAME, 200);
            CN_ORDER_PAY_ORGANIZATION_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_PAY_ORGANIZATION_NAME, 200);
            CN_ORDER_PAY_PAY_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORDER_PAY_PAY_SUM, 70);

            // ------------------------ CN_CONFIG_VALUE ----------------------------

            CN_CONFIG_VALUE_BEGIN_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CONFIG_VALUE_BEGIN_DT, 110);
            // The configuration-value grid has a validity range (begin and end, 110 each), the
            // agent, the setting and its value, and the country and city.
            CN_CONFIG_VALUE_END_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CONFIG_VALUE_END_DT, 110);
            CN_CONFIG_VALUE_AGENT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CONFIG_VALUE_AGENT, 200);
            CN_CONFIG_VALUE_CONFIG = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CONFIG_VALUE_CONFIG, 250);
            CN_CONFIG_VALUE_CONFIG_VALUE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CONFIG_VALUE_CONFIG_VALUE, 100);
            CN_CONFIG_VALUE_COUNTRY = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CONFIG_VALUE_COUNTRY, 80);
            CN_CONFIG_VALUE_CITY = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CONFIG_VALUE_CITY, 100);

            // ------------------------ CN_ORGANIZATION_TARIFF_ITEM -------------------

            CN_ORGANIZATION_TARIFF_ITEM_BEGIN_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORGANIZATION_TARIFF_ITEM_BEGIN_DT, 100);
            // The tariff item rows have begin and end dates, a 250-wide pattern name, a value and
            // a unit. Only the unit has a tooltip.
            CN_ORGANIZATION_TARIFF_ITEM_END_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORGANIZATION_TARIFF_ITEM_END_DT, 100);
            CN_ORGANIZATION_TARIFF_ITEM_TARIFF_PATTERN_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORGANIZATION_TARIFF_ITEM_TARIFF_PATTERN_NAME, 250);
            CN_ORGANIZATION_TARIFF_ITEM_VALUE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORGANIZATION_TARIFF_ITEM_VALUE, 70);
            CN_ORGANIZATION_TARIFF_ITEM_VALUE_UNIT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORGANIZATION_TARIFF_ITEM_VALUE_UNIT, 50, LocalizationStrings.ColumnName.CN_ORGANIZATION_TARIFF_ITEM_VALUE_UNIT_TOOLTIP);

            // ------------------------ CN_ORGANIZATION_TARIFF -------------------------

            CN_ORGANIZATION_TARIFF_ORGANIZATION_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORGANIZATION_TARIFF_ORGANIZATION_NAME, 100);
            // The organization tariff list has four 100-wide columns: organization, begin, end and
            // tariff name.
            CN_ORGANIZATION_TARIFF_BEGIN_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORGANIZATION_TARIFF_BEGIN_DT, 100);
            CN_ORGANIZATION_TARIFF_END_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORGANIZATION_TARIFF_END_DT, 100);
            CN_ORGANIZATION_TARIFF_TARIFF_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ORGANIZATION_TARIFF_TARIFF_NAME, 100);

            // ------------------------ CN_RENT_COST -------------------------

            CN_RENT_COST_VALUE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_RENT_COST_VALUE, 70, LocalizationStrings.ColumnName.CN_RENT_COST_VALUE_TOOLTIP);
            // The rent-cost grid gives every column except the car a tooltip. The cost group and
            // the car are 200 wide.
            CN_RENT_COST_UNIT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_RENT_COST_UNIT, 50, LocalizationStrings.ColumnName.CN_RENT_COST_UNIT_TOOLTIP);
            CN_RENT_COST_UNIT_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_RENT_COST_UNIT_COUNT, 70, LocalizationStrings.ColumnName.CN_RENT_COST_UNIT_COUNT_TOOLTIP);
            CN_RENT_COST_BEGIN_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_RENT_COST_BEGIN_DT, 100, LocalizationStrings.ColumnName.CN_RENT_COST_BEGIN_DT_TOOLTIP);
            CN_RENT_COST_END_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_RENT_COST_END_DT, 100, LocalizationStrings.ColumnName.CN_RENT_COST_END_DT_TOOLTIP);
            CN_RENT_COST_COST_GROUP = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_RENT_COST_COST_GROUP, 200, LocalizationStrings.ColumnName.CN_RENT_COST_COST_GROUP_TOOLTIP);
            CN_RENT_COST_CAR = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_RENT_COST_CAR, 200);

            // ------------------------ CN_STAFF_RENT -------------------------

            CN_STAFF_RENT_BEGIN_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_RENT_BEGIN_DT, 110, LocalizationStrings.ColumnName.CN_STAFF_RENT_BEGIN_DT_TOOLTIP);
            // The staff rent grid uses 300 for both the car and the staff member, so each row can
            // show full names without cutting them off.
            CN_STAFF_RENT_END_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_RENT_END_DT, 110, LocalizationStrings.ColumnName.CN_STAFF_RENT_END_DT_TOOLTIP);
            CN_STAFF_RENT_CAR = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_RENT_CAR, 300, LocalizationStrings.ColumnName.CN_STAFF_RENT_CAR_TOOLTIP);
            CN_STAFF_RENT_STAFF = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_STAFF_RENT_STAFF, 300, LocalizationStrings.ColumnName.CN_STAFF_RENT_STAFF_TOOLTIP);

            // ------------------------ CN_DRIVER_LOCK -------------------------

            CN_DRIVER_LOCK_LOCK_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DRIVER_LOCK_LOCK_DT, 110, LocalizationStrings.ColumnName.CN_DRIVER_LOCK_LOCK_DT_TOOLTIP);
            // The driver lock history pairs who locked and when with who unlocked and when.
            // Between them is a 210-wide lock type.
            CN_DRIVER_LOCK_LOCK_USER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DRIVER_LOCK_LOCK_USER_NAME, 150, LocalizationStrings.ColumnName.CN_DRIVER_LOCK_LOCK_USER_NAME_TOOLTIP);
            CN_DRIVER_LOCK_DRIVER_LOCK_TYPE_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DRIVER_LOCK_DRIVER_LOCK_TYPE_NAME, 210, LocalizationStrings.ColumnName.CN_DRIVER_LOCK_DRIVER_LOCK_TYPE_NAME_TOOLTIP);
            CN_DRIVER_LOCK_UNLOCK_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DRIVER_LOCK_UNLOCK_DT, 110, LocalizationStrings.ColumnName.CN_DRIVER_LOCK_UNLOCK_DT_TOOLTIP);
            CN_DRIVER_LOCK_UNLOCK_USER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DRIVER_LOCK_UNLOCK_USER_NAME, 150, LocalizationStrings.ColumnName.CN_DRIVER_LOCK_UNLOCK_USER_NAME_TOOLTIP);

            // ------------------------ CN_ADDITIONALSERVICES -------------------------

            CN_ADDITIONALSERVICES_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ADDITIONALSERVICES_NAME, 500);
            // The additional-services grid has two columns: a 500-wide name and a 90-wide count.
            CN_ADDITIONALSERVICES_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_ADDITIONALSERVICES_COUNT, 90);

            // ------------------------ CN_MESSAGE -------------------------

            CN_MESSAGE_CREATE_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_MESSAGE_CREATE_DT, 110);
            // The message grid gives the sender 65 and the receiver 60. The status column at 19
            // fits only a mark or a very short word, so its tooltip carries the meaning.
            CN_MESSAGE_FROM = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_MESSAGE_FROM, 65, LocalizationStrings.ColumnName.CN_MESSAGE_FROM_TOOLTIP);
            CN_MESSAGE_TO = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_MESSAGE_TO, 60, LocalizationStrings.ColumnName.CN_MESSAGE_TO_TOOLTIP);
            CN_MESSAGE_STATUS = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_MESSAGE_STATUS, 19, LocalizationStrings.ColumnName.CN_MESSAGE_STATUS_TOOLTIP);
            CN_MESSAGE_TEXT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_MESSAGE_TEXT, 300, LocalizationStrings.ColumnName.CN_MESSAGE_TEXT_TOOLTIP);

            // ------------------------ CN_BAD_STORY -------------------------

            CN_BAD_STORY_BEGIN_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_BAD_STORY_BEGIN_DT, 110, LocalizationStrings.ColumnName.CN_BAD_STORY_BEGIN_DT_TOOLTIP);
            // The bad-story grid gives the reason 350 and dates of 110. The order of the columns
            // is the order of these assignments.
            CN_BAD_STORY_REASON = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_BAD_STORY_REASON, 350, LocalizationStrings.ColumnName.CN_BAD_STORY_REASON_TOOLTIP);
            CN_BAD_STORY_ORGANIZATION = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_BAD_STORY_ORGANIZATION, 180, LocalizationStrings.ColumnName.CN_BAD_STORY_ORGANIZATION_TOOLTIP);
            CN_BAD_STORY_OFFICE_CALL = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_BAD_STORY_OFFICE_CALL, 90, LocalizationStrings.ColumnName.CN_BAD_STORY_OFFICE_CALL_TOOLTIP);
            CN_BAD_STORY_EXPIATION_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_BAD_STORY_EXPIATION_DT, 110, LocalizationStrings.ColumnName.CN_BAD_STORY_EXPIATION_DT_TOOLTIP);
            CN_BAD_STORY_ORG_EXPIATION_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_BAD_STORY_ORG_EXPIATION_DT, 110, LocalizationStrings.ColumnName.CN_BAD_STORY_ORG_EXPIATION_DT_TOOLTIP);
            CN_BAD_STORY_PHONE_NUMBER = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_BAD_STORY_PHONE_NUMBER, 95, LocalizationStrings.ColumnName.CN_BAD_STORY_PHONE_NUMBER_TOOLTIP);
            CN_BAD_STORY_ADDRESS_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_BAD_STORY_ADDRESS_NAME, 200, LocalizationStrings.ColumnName.CN_BAD_STORY_ADDRESS_NAME_TOOLTIP);
            CN_BAD_STORY_DELETE_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_BAD_STORY_DELETE_DT, 110, LocalizationStrings.ColumnName.CN_BAD_STORY_DELETE_DT_TOOLTIP);

            // ------------------------ CN_UNFINISHED_REGISTRATION ---------

            // The two id columns are hidden; 5 is the least width a grid column takes (mono refuses less).
            CN_UNFINISHED_REG_DRIVER_ID = new EST_Column(ET_ColumnType.String, "Id Водителя", 5);
            // The organization ID travels with the row but is not displayed.
            CN_UNFINISHED_REG_DRIVER_ID_ORG = new EST_Column(ET_ColumnType.String, "Id Организации", 5);
            // The registration columns below use literal Russian captions and no localization
            // keys, so they do not follow the interface language.
            CN_UNFINISHED_REG_DRIVER_DATE = new EST_Column(ET_ColumnType.String, "Дата регистрации", 150, "Дата регистрации водителя");
            CN_UNFINISHED_REG_DRIVER_NAME = new EST_Column(ET_ColumnType.String, "Водитель", 250);
            CN_UNFINISHED_REG_DRIVER_EMAIL = new EST_Column(ET_ColumnType.String, "Электронная почта", 170);
            CN_UNFINISHED_REG_DRIVER_PHONE = new EST_Column(ET_ColumnType.String, "Телефон", 100);
            CN_UNFINISHED_REG_DRIVER_REFERER = new EST_Column(ET_ColumnType.String, "Реферер", 250);

            // ------------------------ CN_ACCESS_LOG ------------------

            CN_ACCESS_LOG_USER = new EST_Column(ET_ColumnType.String, "User", 100, "User");
            // The access-log captions are English literals. Only the user column passes a tooltip,
            // and that tooltip repeats its caption.
            CN_ACCESS_LOG_ACTION_ACRONYM = new EST_Column(ET_ColumnType.String, "Acronym", 100);
            CN_ACCESS_LOG_ACCESS_TIME = new EST_Column(ET_ColumnType.String, "date/time", 100);
            CN_ACCESS_LOG_TEXT = new EST_Column(ET_ColumnType.String, "Comments", 400);
            CN_ACCESS_LOG_LOG_TYPE = new EST_Column(ET_ColumnType.String, "Log type", 100);

            // ------------------------ CN_CAR_HISTORY -------------------------

            CN_CAR_HISTORY_ORGANIZATION = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CAR_HISTORY_ORGANIZATION, 100, LocalizationStrings.ColumnName.CN_CAR_HISTORY_ORGANIZATION_TOOLTIP);
            // The car history starts with organization, dates, registration number, year, colour
            // and model. The create and delete dates are 72 wide.
            CN_CAR_HISTORY_CREATE_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CAR_HISTORY_CREATE_DT, 72);
            CN_CAR_HISTORY_DELETE_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CAR_HISTORY_DELETE_DT, 72);
            CN_CAR_HISTORY_REGNUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CAR_HISTORY_REGNUM, 70, LocalizationStrings.ColumnName.CN_CAR_HISTORY_REGNUM_TOOLTIP);
            CN_CAR_HISTORY_YEAR = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CAR_HISTORY_YEAR, 50, LocalizationStrings.ColumnName.CN_CAR_HISTORY_YEAR_TOOLTIP);
            CN_CAR_HISTORY_COLOR = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CAR_HISTORY_COLOR, 70);
            CN_CAR_HISTORY_MODEL = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CAR_HISTORY_MODEL, 70);
            // The car match columns are CheckBox cells 23 wide, one per compared field. Only the
            // registration-number match has a tooltip.
            CN_CAR_HISTORY_REGNUM_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_CAR_HISTORY_REGNUM_EQUAL, 23, LocalizationStrings.ColumnName.CN_CAR_HISTORY_REGNUM_EQUAL_TOOLTIP);
            CN_CAR_HISTORY_CAR_MODEL_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_CAR_HISTORY_CAR_MODEL_EQUAL, 23);
            CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_CAR_HISTORY_ENGINE_NUMBER_EQUAL, 23);
            CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_CAR_HISTORY_CHASSIS_NUMBER_EQUAL, 23);
            CN_CAR_HISTORY_BODY_NUMBER_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_CAR_HISTORY_BODY_NUMBER_EQUAL, 23);
            CN_CAR_HISTORY_YEAR_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_CAR_HISTORY_YEAR_EQUAL, 23);
            CN_CAR_HISTORY_VIN_EQUAL = new EST_Column(ET_ColumnType.CheckBox, LocalizationStrings.ColumnName.CN_CAR_HISTORY_VIN_EQUAL, 23);

            // ------------------------ CN_SHIFT ---------------------

            CN_SHIFT_SHIFT_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_NAME, 150, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_NAME_TOOLTIP);
            // The shift grid has a name, cost, time, duration, dates, week days, service cost,
            // period and four order delays of 30 each. Flag columns follow for flags 1, 2 and 4.
            CN_SHIFT_SHIFT_COST = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_COST, 50, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_COST_TOOLTIP);
            CN_SHIFT_SHIFT_TIME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_TIME, 70, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_TIME_TOOLTIP);
            CN_SHIFT_SHIFT_DURATION = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_DURATION, 30, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_DURATION_TOOLTIP);
            CN_SHIFT_START_DATE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_START_DATE, 75, LocalizationStrings.ColumnName.CN_SHIFT_START_DATE_TOOLTIP);
            CN_SHIFT_FINISH_DATE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_FINISH_DATE, 75, LocalizationStrings.ColumnName.CN_SHIFT_FINISH_DATE_TOOLTIP);
            CN_SHIFT_WEEK_DAYS = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_WEEK_DAYS, 100);
            CN_SHIFT_SERVICE_COST = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_SERVICE_COST, 200);
            CN_SHIFT_PERIOD = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_PERIOD, 200);
            CN_SHIFT_ORDER_DELAY = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_ORDER_DELAY, 30, LocalizationStrings.ColumnName.CN_SHIFT_ORDER_DELAY_TOOLTIP);
            CN_SHIFT_BARTER_ORDER_DELAY = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_BARTER_ORDER_DELAY, 30, LocalizationStrings.ColumnName.CN_SHIFT_BARTER_ORDER_DELAY_TOOLTIP);
            CN_SHIFT_ADVANCE_ORDER_DELAY = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_ADVANCE_ORDER_DELAY, 30, LocalizationStrings.ColumnName.CN_SHIFT_ADVANCE_ORDER_DELAY_TOOLTIP);
            CN_SHIFT_TRADE_ORDER_DELAY = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_TRADE_ORDER_DELAY, 30, LocalizationStrings.ColumnName.CN_SHIFT_TRADE_ORDER_DELAY_TOOLTIP);
            // Three flag columns are defined, suffixed 1, 2 and 4. Each is a String cell 30 wide
            // whose tooltip explains it.
            CN_SHIFT_SHIFT_FLAG_1 = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_FLAG_1, 30, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_FLAG_1_TOOLTIP);
            CN_SHIFT_SHIFT_FLAG_2 = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_FLAG_2, 30, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_FLAG_2_TOOLTIP);
            CN_SHIFT_SHIFT_FLAG_4 = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_FLAG_4, 30, LocalizationStrings.ColumnName.CN_SHIFT_SHIFT_FLAG_4_TOOLTIP);

            // ------------------------ CN_DRIVER_SHIFT_SCHEDULE ----------------

            CN_DRIVER_SHIFT_SCHEDULE_SHIFT_DRIVER = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DRIVER_SHIFT_SCHEDULE_SHIFT_DRIVER, 150);
            // The schedule grid has two columns: driver (150) and shift name (350).
            CN_DRIVER_SHIFT_SCHEDULE_SHIFT_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DRIVER_SHIFT_SCHEDULE_SHIFT_NAME, 350);

            // ------------------------ CN_DISABLED_SHIFT ----------------

            CN_DISABLED_SHIFT_SHIFT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DISABLED_SHIFT_SHIFT, 150);
            // The disabled-shift grid names the shift and office (150 each) and the date (110).
            CN_DISABLED_SHIFT_OFFICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DISABLED_SHIFT_OFFICE, 150);
            CN_DISABLED_SHIFT_DATE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DISABLED_SHIFT_DATE, 110);

            // ------------------------ CN_SELL_SHIFT ----------------

            CN_SELL_SHIFT_SHIFT_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SELL_SHIFT_SHIFT_NAME, 150);
            // The sold-shift grid has the shift, its date, the driver (250), the status, the sale
            // date and the user who sold it. Only the last two have tooltips.
            CN_SELL_SHIFT_SHIFT_DATE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SELL_SHIFT_SHIFT_DATE, 110);
            CN_SELL_SHIFT_DRIVER = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SELL_SHIFT_DRIVER, 250);
            CN_SELL_SHIFT_SHIFT_STATUS = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SELL_SHIFT_SHIFT_STATUS, 150);
            CN_SELL_SHIFT_SELL_DATE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SELL_SHIFT_SELL_DATE, 110, LocalizationStrings.ColumnName.CN_SELL_SHIFT_SELL_DATE_TOOLTIP);
            CN_SELL_SHIFT_USER_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_SELL_SHIFT_USER_NAME, 100, LocalizationStrings.ColumnName.CN_SELL_SHIFT_USER_NAME_TOOLTIP);

            // ------------------------ GRID_DEMAND ---------------

            CN_DEMAND_ID_DEMAND = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_ID_DEMAND, 100, LocalizationStrings.ColumnName.CN_DEMAND_ID_DEMAND_TOOLTIP);
            // The demand grid has an id, date, state, sum (50), direction, source and target
            // organizations, and order info (300).
            CN_DEMAND_CREATE_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_CREATE_DT, 120);
            CN_DEMAND_STATE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_STATE, 100, LocalizationStrings.ColumnName.CN_DEMAND_STATE_TOOLTIP);
            CN_DEMAND_PAY_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_PAY_SUM, 50);
            CN_DEMAND_PAY_DIRECTION = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_PAY_DIRECTION, 150, LocalizationStrings.ColumnName.CN_DEMAND_PAY_DIRECTION_TOOLTIP);
            CN_DEMAND_ORGANIZATION_SRC = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_ORGANIZATION_SRC, 120, LocalizationStrings.ColumnName.CN_DEMAND_ORGANIZATION_SRC_TOOLTIP);
            CN_DEMAND_ORGANIZATION_DST = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_ORGANIZATION_DST, 120, LocalizationStrings.ColumnName.CN_DEMAND_ORGANIZATION_DST_TOOLTIP);
            CN_DEMAND_ORDER_INFO = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_ORDER_INFO, 300, LocalizationStrings.ColumnName.CN_DEMAND_ORDER_INFO_TOOLTIP);
            
            // ------------------------ GRID_DEMAND_INFO ---------------

            CN_DEMAND_INFO_ID_DEMAND = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_INFO_ID_DEMAND, 100, LocalizationStrings.ColumnName.CN_DEMAND_INFO_ID_DEMAND_TOOLTIP);
            // The demand-info grid repeats most demand columns and adds a begin date and user info
            // (170). Like the demand grid, it has no organization columns.
            CN_DEMAND_INFO_BEGIN_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_INFO_BEGIN_DT, 120, LocalizationStrings.ColumnName.CN_DEMAND_INFO_BEGIN_DT_TOOLTIP);
            CN_DEMAND_INFO_CREATE_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_INFO_CREATE_DT, 120);
            CN_DEMAND_INFO_STATE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_INFO_STATE, 100, LocalizationStrings.ColumnName.CN_DEMAND_INFO_STATE_TOOLTIP);
            CN_DEMAND_INFO_PAY_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_INFO_PAY_SUM, 50);
            CN_DEMAND_INFO_PAY_DIRECTION = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_INFO_PAY_DIRECTION, 150, LocalizationStrings.ColumnName.CN_DEMAND_INFO_PAY_DIRECTION_TOOLTIP);
            CN_DEMAND_INFO_ORDER_INFO = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_INFO_ORDER_INFO, 300, LocalizationStrings.ColumnName.CN_DEMAND_INFO_ORDER_INFO_TOOLTIP);
            CN_DEMAND_INFO_USER_INFO = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_INFO_USER_INFO, 170, LocalizationStrings.ColumnName.CN_DEMAND_INFO_USER_INFO_TOOLTIP);
            
            // ------------------------ GRID_DEMAND_HISTORY ---------------

            CN_DEMAND_HISTORY_BEGIN_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_HISTORY_BEGIN_DT, 120, LocalizationStrings.ColumnName.CN_DEMAND_HISTORY_BEGIN_DT_TOOLTIP);
            // The demand-history grid has the begin date, state, organization, user and 300-wide
            // comments.
            CN_DEMAND_HISTORY_STATE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_HISTORY_STATE, 100, LocalizationStrings.ColumnName.CN_DEMAND_HISTORY_STATE_TOOLTIP);
            CN_DEMAND_HISTORY_ORGANIZATION = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_HISTORY_ORGANIZATION, 120);
            CN_DEMAND_HISTORY_USER_INFO = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_HISTORY_USER_INFO, 170, LocalizationStrings.ColumnName.CN_DEMAND_HISTORY_USER_INFO_TOOLTIP);
            CN_DEMAND_HISTORY_COMMENTS = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DEMAND_HISTORY_COMMENTS, 300);

            // ------------------------ GRID_TARIFF_CLIENT ---------------

            CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_ORGANIZATION, 250);
            // The global client-tariff columns are 75 wide except for the 250-wide organization
            // and the 70-wide service. Nearly all of them carry tooltips.
            CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT, 75, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_TOOLTIP);
            CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT, 75, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_ORDER_COUNT_PERCENT_TOOLTIP);
            CN_GLOBAL_CLIENT_TARIFF_SERVICE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_SERVICE, 70);
            CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM, 75, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_SUM_TOOLTIP);
            CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM, 75, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_KM_TOOLTIP);
            CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN, 75, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_MINIMUM_MIN_TOOLTIP);
            CN_GLOBAL_CLIENT_TARIFF_COST_KM = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_COST_KM, 75, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_COST_KM_TOOLTIP);
            CN_GLOBAL_CLIENT_TARIFF_COST_MIN = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_COST_MIN, 75, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_COST_MIN_TOOLTIP);
            CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM, 75, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_AVERAGE_ORDER_SUM_TOOLTIP);
            CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY, 75, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_USE_DOWN_TIME_BY_WAY_TOOLTIP);
            CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS, 75, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_COST_ADDITIONAL_ADDRESS_TOOLTIP);
            CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY, 75, LocalizationStrings.ColumnName.CN_GLOBAL_CLIENT_TARIFF_MIN_ORDER_CLOSE_SUM_PRIORITY_TOOLTIP);

            // ------------------------- PDAPROFILE ------------------------------------

            CN_PDA_PROFILE_CREATE_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_PDA_PROFILE_CREATE_DT, 110, LocalizationStrings.ColumnName.CN_PDA_PROFILE_CREATE_DT_TOOLTIP);
            // The PDA profile grid identifies a device by IMEI and device id (150 each), type,
            // model and phone number. The alias and owner details follow; the owner's driver and
            // car get 250.
            CN_PDA_PROFILE_IMEI = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_PDA_PROFILE_IMEI, 150, LocalizationStrings.ColumnName.CN_PDA_PROFILE_IMEI_TOOLTIP);
            CN_PDA_PROFILE_DEVICE_ID = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_PDA_PROFILE_DEVICE_ID, 150, LocalizationStrings.ColumnName.CN_PDA_PROFILE_DEVICE_ID_TOOLTIP);
            CN_PDA_PROFILE_PDA_PHONE_TYPE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_PDA_PROFILE_PDA_PHONE_TYPE, 100, LocalizationStrings.ColumnName.CN_PDA_PROFILE_PDA_PHONE_TYPE_TOOLTIP);
            CN_PDA_PROFILE_MODEL = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_PDA_PROFILE_MODEL, 100, LocalizationStrings.ColumnName.CN_PDA_PROFILE_MODEL_TOOLTIP);
            CN_PDA_PROFILE_PHONE_NUMBER = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_PDA_PROFILE_PHONE_NUMBER, 100, LocalizationStrings.ColumnName.CN_PDA_PROFILE_PHONE_NUMBER_TOOLTIP);
            CN_PDA_PROFILE_PDA_PROFILE_ALIAS = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_PDA_PROFILE_PDA_PROFILE_ALIAS, 150);
            CN_PDA_PROFILE_OWNER_CREATE_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_PDA_PROFILE_OWNER_CREATE_DT, 110, LocalizationStrings.ColumnName.CN_PDA_PROFILE_OWNER_CREATE_DT_TOOLTIP);
            CN_PDA_PROFILE_OWNER_DRIVER_CAR = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_PDA_PROFILE_OWNER_DRIVER_CAR, 250, LocalizationStrings.ColumnName.CN_PDA_PROFILE_OWNER_DRIVER_CAR_TOOLTIP);

            // ------------------------ CN_CONTRACTOR_CARD ------------

            CN_CONTRACTOR_CARD_NUMBER = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CONTRACTOR_CARD_NUMBER, 60);

            // ------------------------ CN_CONTRACTOR_ADDRESS ------------

            CN_CONTRACTOR_ADDRESS_PHONE_NUMBER = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CONTRACTOR_ADDRESS_PHONE_NUMBER, 110, LocalizationStrings.ColumnName.CN_CONTRACTOR_ADDRESS_PHONE_NUMBER_TOOLTIP);
            // The contractor addresses have a phone number (110, with a tooltip) and two 200-wide
            // addresses.
            CN_CONTRACTOR_ADDRESS_ADDRESS_FROM = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CONTRACTOR_ADDRESS_ADDRESS_FROM, 200);
            CN_CONTRACTOR_ADDRESS_ADDRESS_TO = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_CONTRACTOR_ADDRESS_ADDRESS_TO, 200);

            // ------------------------ CN_TARIFF_QUICK_ADDRESS ------------

            CN_TARIFF_QUICK_ADDRESS_QUICK_ADDRESS_NAME = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_TARIFF_QUICK_ADDRESS_QUICK_ADDRESS_NAME, 460);
            // The quick-address tariff grid gives the name 460 and three 75-wide cost columns with
            // tooltips.
            CN_TARIFF_QUICK_ADDRESS_COST_PROVIDING = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_TARIFF_QUICK_ADDRESS_COST_PROVIDING, 75, LocalizationStrings.ColumnName.CN_TARIFF_QUICK_ADDRESS_COST_PROVIDING_TOOLTIP);
            CN_TARIFF_QUICK_ADDRESS_COST_2 = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_TARIFF_QUICK_ADDRESS_COST_2, 75, LocalizationStrings.ColumnName.CN_TARIFF_QUICK_ADDRESS_COST_2_TOOLTIP);
            CN_TARIFF_QUICK_ADDRESS_COST_RELEASE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_TARIFF_QUICK_ADDRESS_COST_RELEASE, 75, LocalizationStrings.ColumnName.CN_TARIFF_QUICK_ADDRESS_COST_RELEASE_TOOLTIP);

            // ------------------------ CN_IMPORT_ORDER ------------

            CN_IMPORT_ORDER_01 = new EST_Column(ET_ColumnType.String, "1", 100, "1");
            // The import columns use their own position as caption and tooltip, "1" through "12",
            // each 100 wide. That keeps them apart from any real field names.
            CN_IMPORT_ORDER_02 = new EST_Column(ET_ColumnType.String, "2", 100, "2");
            CN_IMPORT_ORDER_03 = new EST_Column(ET_ColumnType.String, "3", 100, "3");
            CN_IMPORT_ORDER_04 = new EST_Column(ET_ColumnType.String, "4", 100, "4");
            CN_IMPORT_ORDER_05 = new EST_Column(ET_ColumnType.String, "5", 100, "5");
            CN_IMPORT_ORDER_06 = new EST_Column(ET_ColumnType.String, "6", 100, "6");
            CN_IMPORT_ORDER_07 = new EST_Column(ET_ColumnType.String, "7", 100, "7");
            CN_IMPORT_ORDER_08 = new EST_Column(ET_ColumnType.String, "8", 100, "8");
            CN_IMPORT_ORDER_09 = new EST_Column(ET_ColumnType.String, "9", 100, "9");
            CN_IMPORT_ORDER_10 = new EST_Column(ET_ColumnType.String, "10", 100, "10");
            CN_IMPORT_ORDER_11 = new EST_Column(ET_ColumnType.String, "11", 100, "11");
            CN_IMPORT_ORDER_12 = new EST_Column(ET_ColumnType.String, "12", 100, "12");

            // ------------------------ CN_DEBUG_ORDER_QUEUE_ITEM_INFO ------------
            CN_DEBUG_ORDER_QUEUE_ITEM_AREA = new EST_Column(ET_ColumnType.String, "Стоянка", 150, "Стоянка");
            // The debug queue columns use literal Russian captions and tooltips. The exception is
            // the callsign, which comes from LocalizationStrings.CommonStrings.DRIVER_CALLSIGN.
            CN_DEBUG_ORDER_QUEUE_ITEM_DIST_TO_ORDER = new EST_Column(ET_ColumnType.String, "Расстояние", 75, "Расстояние до заказа");
            CN_DEBUG_ORDER_QUEUE_ITEM_CALLSIGN = new EST_Column(ET_ColumnType.String, LocalizationStrings.CommonStrings.DRIVER_CALLSIGN, 75, LocalizationStrings.CommonStrings.DRIVER_CALLSIGN);
            CN_DEBUG_ORDER_QUEUE_ITEM_GPS_ZONE = new EST_Column(ET_ColumnType.String, "Зона GPS", 75, "Зона GPS");
            CN_DEBUG_ORDER_QUEUE_ITEM_QUEUE_NUMBER = new EST_Column(ET_ColumnType.String, "Номер", 75, "Порядковый номер в общей очереди");
            CN_DEBUG_ORDER_QUEUE_ITEM_OFFICE_QUEUE_NUMBER = new EST_Column(ET_ColumnType.String, "Номер в дисп.", 75, "Порядковый номер в очереди диспетчерской");
            CN_DEBUG_ORDER_QUEUE_ITEM_DELAY = new EST_Column(ET_ColumnType.String, "Задержка", 75, "Время до отображения заказа");
            CN_DEBUG_ORDER_QUEUE_ITEM_RATING = new EST_Column(ET_ColumnType.String, "Рейтинг", 75, "Рейтинг");
            CN_DEBUG_ORDER_QUEUE_ITEM_TIME_OF_AREA_SET = new EST_Column(ET_ColumnType.String, "Время постановки", 110, "Время постановки на стоянку");
            CN_DEBUG_ORDER_QUEUE_ITEM_EXTEDED = new EST_Column(ET_ColumnType.String, "Дополн.", 75, "Дополнительно добавленный");

            // ------------------------ CN_MARKET_LOG ------------

            CN_MARKET_LOG_ACTION = new EST_Column(ET_ColumnType.String, "action", 350);
            // The market-log captions are lowercase literals such as "org_buyer", shown exactly as
            // written.
            CN_MARKET_LOG_DATE_TIME = new EST_Column(ET_ColumnType.String, "date_time", 150);
            CN_MARKET_LOG_MESSAGE = new EST_Column(ET_ColumnType.String, "message", 150);
            CN_MARKET_LOG_ORG_BUYER = new EST_Column(ET_ColumnType.String, "org_buyer", 100);
            CN_MARKET_LOG_ORG_SELLER = new EST_Column(ET_ColumnType.String, "org_seller", 100);
            CN_MARKET_LOG_SCHEMA_BUYER = new EST_Column(ET_ColumnType.String, "schema_buyer", 100);
            CN_MARKET_LOG_SCHEMA_SELLER = new EST_Column(ET_ColumnType.String, "schema_seller", 100);
            CN_MARKET_LOG_TRANSACTION_ID = new EST_Column(ET_ColumnType.String, "transaction_id", 150);
            CN_MARKET_LOG_TIME = new EST_Column(ET_ColumnType.String, "time", 75);

            // ------------------------ CN_DISTRIBUTION ------------

            CN_DISTRIBUTION_DISTRIBUTION_TYPE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DISTRIBUTION_DISTRIBUTION_TYPE, 100);
            // The distribution grid has type, text (300), four 120-wide dates, the SMS signature
            // and the total and successful counts.
            CN_DISTRIBUTION_TEXT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DISTRIBUTION_TEXT, 300);
            CN_DISTRIBUTION_BEGIN_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DISTRIBUTION_BEGIN_DT, 120);
            CN_DISTRIBUTION_DELAY_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DISTRIBUTION_DELAY_DT, 120);
            CN_DISTRIBUTION_END_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DISTRIBUTION_END_DT, 120);
            CN_DISTRIBUTION_CANCEL_DT = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DISTRIBUTION_CANCEL_DT, 120);
            CN_DISTRIBUTION_SMS_SIGNATURE = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DISTRIBUTION_SMS_SIGNATURE, 50);
            CN_DISTRIBUTION_CNT_ALL = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DISTRIBUTION_CNT_ALL, 70);
            CN_DISTRIBUTION_CNT_SUCCESSFUL = new EST_Column(ET_ColumnType.String, LocalizationStrings.ColumnName.CN_DISTRIBUTION_CNT_SUCCESSFUL, 70);

            // ------------------------ CN_CLIENT_TARIFF -------------------------

            CN_CLIENT_TARIFF_CLIENT_TARIFF_NAME = new EST_Column(ET_ColumnType.String, "Наименование тарифа", 50);
            // The client-tariff captions are literal Russian text, not localized. The name column
            // is only 50 wide, while every other column is 100.
            CN_CLIENT_TARIFF_PREPAY = new EST_Column(ET_ColumnType.String, "Минимальный платеж", 100, "Сумма предоплаты (минимальный платеж)");
            CN_CLIENT_TARIFF_PREPAID_DISTANCE = new EST_Column(ET_ColumnType.String, "Включено расстояние", 100, "Предоплаченное расстояние");
            CN_CLIENT_TARIFF_PREPAID_TIME = new EST_Column(ET_ColumnType.String, "Включено время", 100, "Предоплаченное время (минут)");
            CN_CLIENT_TARIFF_COST_PER_DISTANCE_UNIT = new EST_Column(ET_ColumnType.String, "За расстояние", 100, "Стоимость единицы расстояния (свыше предоплаченного)");
            CN_CLIENT_TARIFF_COST_PER_TIME_UNIT = new EST_Column(ET_ColumnType.String, "За время", 100, "Стоимость минуты (свыше предоплаченного)");
            CN_CLIENT_TARIFF_COST_PER_DOWNTIME_UNIT = new EST_Column(ET_ColumnType.String, "За простой", 100, "Стоимость минуты простоя");
            CN_CLIENT_TARIFF_DURATION_PRECISION = new EST_Column(ET_ColumnType.String, "Округление времени", 100, "До скольки знаков после запятой округляется длительность заказа");
            CN_CLIENT_TARIFF_COST_PRECISION = new EST_Column(ET_ColumnType.String, "Округление суммы", 100, "До скольки знаков после запятой округляется стоимость заказа");
            
            // ------------------------ CN_SERVICE_LEVEL -------------------------

            CN_SERVICE_LEVEL_COLOR = new EST_Column(ET_ColumnType.String, "Цвет", 21, "Цвет для обозначения уровня сервиса");
            // The service-level colour column is 21 wide, enough for a colour sample. The name is
            // 150 wide.
            CN_SERVICE_LEVEL_SERVICE_LEVEL_NAME = new EST_Column(ET_ColumnType.String, "Наименование", 150, "Наименование уровня сервиса");
            // The office default-service-level flag is defined in this block, although its name
            // carries the OFFICE prefix. It is a String cell, 50 wide.
            CN_OFFICE_SERVICE_LEVEL_IS_DEFAULT = new EST_Column(ET_ColumnType.String, "По умолчанию", 50, "Использовать по умолчанию");


            // PDA window

            PwEtPanelRightState = ET_PanelControlState.None;
            // Both side panels of the PDA window start with state None. The bottom panel is set on
            // this line, the right panel on the line above.
            PwEtPanelBottomState = ET_PanelControlState.None;

            // The stage count is kept as 1. The existing note names 2 as the other style.
            PW_SHIFT_STAGES = 1; // 1 - size shift - old style    2 - 5 Shfit - new style   

            // The PDA driver list sets its columns as caption and width pairs, from 20 for the
            // office to 140 for the place.
            PW_DRIVER_CAPTION_STRING = LocalizationStrings.ColumnName.PW_DRIVER_CAPTION_STRING; // подпись для водителей
            PW_DRIVER_OFFICE_STRING = LocalizationStrings.ColumnName.PW_DRIVER_OFFICE_STRING; // заголовок для смены
            PW_DRIVER_OFFICE_WIDTH = 20; // ширина для смены
            PW_DRIVER_CALLSIGN_STRING = LocalizationStrings.ColumnName.PW_DRIVER_CALLSIGN_STRING; // заголовок для позывного
            PW_DRIVER_CALLSIGN_WIDTH = 30; // ширина для позывного
            PW_DRIVER_CITY_STRING = LocalizationStrings.ColumnName.PW_DRIVER_CITY_STRING; // заголовок для города
            PW_DRIVER_CITY_WIDTH = 100; // ширина для города
            PW_DRIVER_CAR_STRING = LocalizationStrings.ColumnName.PW_DRIVER_CAR_STRING; // заголовок для авто
            PW_DRIVER_CAR_WIDTH = 60; // ширина для авто
            PW_DRIVER_ORDER_STATE_STRING = LocalizationStrings.ColumnName.PW_DRIVER_ORDER_STATE_STRING; // заголовок для состояния заказа
            PW_DRIVER_ORDER_STATE_WIDTH = 35; // ширина для осостояния заказа
            PW_DRIVER_PLACE_STRING = LocalizationStrings.ColumnName.PW_DRIVER_PLACE_STRING; // заголовок для места
            PW_DRIVER_PLACE_WIDTH = 140; // ширина для места
            // The PDA driver list sorts on PW_DRIVER_CALLSIGN_STRING, which must already be
            // assigned above for this copy to hold it.
            PW_DRIVER_SORT_COLUMN = PW_DRIVER_CALLSIGN_STRING; // колонка сортировки
            PW_DRIVER_SORT_DIRECTION = ListSortDirection.Ascending; // направление сортировки

            PW_DRIVER_NON_SHIFT_CAPTION_STRING = LocalizationStrings.ColumnName.PW_DRIVER_NON_SHIFT_CAPTION_STRING; // подпись для водителей без смены
            PW_DRIVER_SHIFT_CAPTION_STRING = LocalizationStrings.ColumnName.PW_DRIVER_SHIFT_CAPTION_STRING; // подпись для смен
            // The shift, staff-shift and sold-orders panels are aligned Left. The order list
            // further down uses Client alignment instead.
            PW_DRIVER_SHIFT_ALIGNMENT = ET_Align.Left; // выравнивание смен
            // State images 1 to 9 are taken from resources once and kept in fields. Images 5 and 6
            // use car_blue and car_orange rather than status_5 and status_6. status_4 and status_3
            // also serve as the images of the shift begin and end actions.
            PW_DRIVER_SHIFT_STATE_1_IMAGE = CYVADEX.Properties.Resources.status_1; // картинка для состояния водителя 1
            PW_DRIVER_SHIFT_STATE_2_IMAGE = CYVADEX.Properties.Resources.status_2; // картинка для состояния водителя 2
            PW_DRIVER_SHIFT_STATE_3_IMAGE = CYVADEX.Properties.Resources.status_3; // картинка для состояния водителя 3
            PW_DRIVER_SHIFT_STATE_4_IMAGE = CYVADEX.Properties.Resources.status_4; // картинка для состояния водителя 4
            PW_DRIVER_SHIFT_STATE_5_IMAGE = CYVADEX.Properties.Resources.car_blue; // картинка для состояния водителя 5
            PW_DRIVER_SHIFT_STATE_6_IMAGE = CYVADEX.Properties.Resources.car_orange; // картинка для состояния водителя 6
            PW_DRIVER_SHIFT_STATE_7_IMAGE = CYVADEX.Properties.Resources.status_7; // картинка для состояния водителя 7
            PW_DRIVER_SHIFT_STATE_8_IMAGE = CYVADEX.Properties.Resources.status_8; // картинка для состояния водителя 8
            PW_DRIVER_SHIFT_STATE_9_IMAGE = CYVADEX.Properties.Resources.status_9; // картинка для состояния водителя 9
            // The count and sum columns for shifts are 30 and 40 wide.
            PW_DRIVER_SHIFT_ORDER_COUNT_STRING = LocalizationStrings.ColumnName.PW_DRIVER_SHIFT_ORDER_COUNT_STRING; // подпись для количества заказов
            PW_DRIVER_SHIFT_ORDER_COUNT_WIDTH = 30; // ширина для колечества заказов
            PW_DRIVER_SHIFT_ORDER_SUM_STRING = LocalizationStrings.ColumnName.PW_DRIVER_SHIFT_ORDER_SUM_STRING; // подпись для суммы заказов
            PW_DRIVER_SHIFT_ORDER_SUM_WIDTH = 40; // ширина для суммы заказов

            // The staff-shift panel shows one column, the full name, 200 wide.
            PW_STAFF_SHIFT_CAPTION_STRING = LocalizationStrings.ColumnName.PW_STAFF_SHIFT_CAPTION_STRING; // подпись для операторов смены
            PW_STAFF_SHIFT_ALIGNMENT = ET_Align.Left; // выравнивание операторов смены
            PW_STAFF_SHIFT_CN_FIO_STRING = LocalizationStrings.ColumnName.PW_STAFF_SHIFT_CN_FIO_STRING; // подпись для ФИО операторов смены
            PW_STAFF_SHIFT_CN_FIO_WIDTH = 200; // ширина для ФИО операторов смены

            // The sold-orders panel gets only a caption and an alignment here, with no columns.
            PW_ORDERS_SOLD_CAPTION_STRING = LocalizationStrings.ColumnName.PW_ORDERS_SOLD_CAPTION_STRING; // подпись для проданных заказов
            PW_ORDERS_SOLD_ALIGNMENT = ET_Align.Left; // выравнивание для заказов

            // The message panel has four columns: date and time (120), type (20), incoming count
            // (20) and text (500).
            PW_MESSAGE_CAPTION_STRING = LocalizationStrings.ColumnName.PW_MESSAGE_CAPTION_STRING; // подпись для сообщений
            PW_MESSAGE_CN_DATETIME_STRING = LocalizationStrings.ColumnName.PW_MESSAGE_CN_DATETIME_STRING; // заголовок для даты-времени сообщений
            PW_MESSAGE_CN_DATETIME_WIDTH = 120; // ширина для даты-времени
            PW_MESSAGE_CN_TYPE_STRING = LocalizationStrings.ColumnName.PW_MESSAGE_CN_TYPE_STRING; // заголовок для типа сообщения
            PW_MESSAGE_CN_TYPE_WIDTH = 20; // ширина для типа сообщения
            PW_MESSAGE_CN_COUNTER_STRING = LocalizationStrings.ColumnName.PW_MESSAGE_CN_COUNTER_STRING; // заголовок для количества входящих сообщениц
            PW_MESSAGE_CN_COUNTER_WIDTH = 20; // ширина для количества входящих сообщений
            PW_MESSAGE_CN_TEXT_STRING = LocalizationStrings.ColumnName.PW_MESSAGE_CN_TEXT_STRING; // заголовок для текста сообщения
            PW_MESSAGE_CN_TEXT_WIDTH = 500; // ширина для текста сообщения

            // Client alignment gives this list the space left over by the Left-aligned panels
            // above.
            PW_ORDER_LIST_BY_DRIVER_SHIFT_CAPTION_STRING = LocalizationStrings.ColumnName.PW_ORDER_LIST_BY_DRIVER_SHIFT_CAPTION_STRING; // подпись для заказов выбранного водителя
            PW_ORDER_LIST_BY_DRIVER_SHIFT_ALIGNMENT = ET_Align.Client; // выравнивание для заказов выбранного водителя

            // Only a caption is set for the organization-status panel.
            PW_ORGANIZATION_STATUS_CAPTION_STRING = LocalizationStrings.ColumnName.PW_ORGANIZATION_STATUS_CAPTION_STRING; // подпись для статуса организации

            // Actions
            DB_ACTION_ORDER_SET_DRIVER = new _ST_Action(
                EnumDBAction.ORDER_SET_DRIVER,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_SET_DRIVER,
                Keys.Add,
                Properties.Resources.order_status_set_driver
            );

            // Each _ST_Action is built from an EnumDBAction, a caption, a key and, in most cases,
            // an image. The buy action has its own EnumDBAction value, ORDER_BUY. It shares
            // Keys.Add, the keypad plus, with the set-driver and reset-driver actions, so that key
            // alone does not tell them apart.
            DB_ACTION_ORDER_SET_DRIVER_BUY = new _ST_Action(
                EnumDBAction.ORDER_BUY,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_SET_DRIVER_BUY,
                Keys.Add,
                Properties.Resources.order_status_set_driver_buy
            );

            // Reset driver uses the same EnumDBAction value as set driver, ORDER_SET_DRIVER. Code
            // that checks only the enum sees the two as one action; only the caption and the image
            // differ.
            DB_ACTION_ORDER_RESET_DRIVER = new _ST_Action(
                EnumDBAction.ORDER_SET_DRIVER,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_RESET_DRIVER,
                Keys.Add,
                Properties.Resources.order_status_reset_driver
            );

            // The idle-time action passes null where the image goes, so it has no picture.
            // Keys.Delete is also the cancel action's key.
            DB_ACTION_ORDER_SET_IDLE_TIME = new _ST_Action(
                EnumDBAction.ORDER_SET_IDLE_TIME,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_SET_IDLE_TIME,
                Keys.Delete,
                null
            );

            // Driver arrived and execute share F5. Their captions and images differ, but the key
            // does not say which one is meant.
            DB_ACTION_ORDER_DRIVER_ARRIVE = new _ST_Action(
                EnumDBAction.ORDER_DRIVER_ARRIVE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_DRIVER_ARRIVE,
                Keys.F5,
                Properties.Resources.order_status_driver_arrive
            );

            DB_ACTION_ORDER_EXECUTE = new _ST_Action(
                EnumDBAction.ORDER_EXECUTE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_EXECUTE,
                Keys.F5,
                Properties.Resources.order_status_execute
            );

            // Cancel uses Keys.Delete, as does the idle-time action above.
            DB_ACTION_ORDER_CANCEL = new _ST_Action(
                EnumDBAction.ORDER_CANCEL,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_CANCEL,
                Keys.Delete,
                Properties.Resources.order_status_cancel
            );

            // Unsell uses the three-argument form with Keys.None and no image argument at all.
            DB_ACTION_ORDER_UNSELL = new _ST_Action(
                EnumDBAction.ORDER_UNSELL,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_UNSELL,
                Keys.None
            );

            // Close uses F9 and the order_status_close image. The next-but-one action, clearing
            // the cancel description, reuses that same image.
            DB_ACTION_ORDER_CLOSE = new _ST_Action(
                EnumDBAction.ORDER_CLOSE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_CLOSE,
                Keys.F9,
                Properties.Resources.order_status_close
            );

            // Four actions share F6: clear change flag, clear cancel description, clear double
            // flag and current phone orders. Three of them also use the order_clear_change_flag
            // image.
            DB_ACTION_ORDER_CLEAR_CHANGE_FLAG = new _ST_Action(
                EnumDBAction.ORDER_CLEAR_CHANGE_FLAG,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_CLEAR_CHANGE_FLAG,
                Keys.F6,
                Properties.Resources.order_clear_change_flag
            );

            // This action has its own EnumDBAction but borrows the close action's image, so the
            // picture alone does not distinguish it from close.
            DB_ACTION_ORDER_CLEAR_CANCEL_DESCRIPTION = new _ST_Action(
                EnumDBAction.ORDER_CLEAR_CANCEL_DESCRIPTION,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_CLEAR_CANCEL_DESCRIPTION,
                Keys.F6,
                Properties.Resources.order_status_close
            );

            // This action reuses EnumDBAction.ORDER_CLEAR_CHANGE_FLAG and its image. Only the
            // caption, read from its own key, separates it from DB_ACTION_ORDER_CLEAR_CHANGE_FLAG.
            DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG = new _ST_Action(
                EnumDBAction.ORDER_CLEAR_CHANGE_FLAG,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_CLEAR_DOUBLE_PENETRATION_FLAG,
                Keys.F6,
                Properties.Resources.order_clear_change_flag
            );

            // The current-phone-orders action has its own enum value, ORDER_CURRENT_PHONE_ORDERS,
            // but the F6 key and the clear-change-flag image of the actions above.
            DB_ACTION_ORDER_GET_CURRENT_PHONE_ORDERS = new _ST_Action(
                EnumDBAction.ORDER_CURRENT_PHONE_ORDERS,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_GET_CURRENT_PHONE_ORDERS,
                Keys.F6,
                Properties.Resources.order_clear_change_flag
            );

            // The two call actions, assign and arrive, share F1 and have separate images.
            DB_ACTION_ORDER_CALL_DRIVER_ASSIGN = new _ST_Action(
                EnumDBAction.ORDER_CALL_DRIVER_ASSIGN,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_CALL_DRIVER_ASSIGN,
                Keys.F1,
                Properties.Resources.order_status_call_set_driver
            );

            DB_ACTION_ORDER_CALL_DRIVER_ARRIVE = new _ST_Action(
                EnumDBAction.ORDER_CALL_DRIVER_ARRIVE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_CALL_DRIVER_ARRIVE,
                Keys.F1,
                Properties.Resources.order_status_call_driver_arrive
            );

            // Unset driver has its own enum value and image but Keys.None, so it has no shortcut
            // key. The no-sell flag below is set up the same way.
            DB_ACTION_ORDER_UNSET_DRIVER = new _ST_Action(
                EnumDBAction.ORDER_UNSET_DRIVER,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_UNSET_DRIVER,
                Keys.None,
                Properties.Resources.order_unset_driver
            );

            DB_ACTION_ORDER_SET_NO_SELL_FLAG = new _ST_Action(
                EnumDBAction.ORDER_SET_NO_SELL_FLAG,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_SET_NO_SELL_FLAG,
                Keys.None,
                Properties.Resources.order_nosell
            );

            // The two own-office actions and shift-online are defined with Keys.None and a null
            // image, leaving only the enum value and the caption.
            DB_ACTION_ORDER_OWN_OFFICE = new _ST_Action(
                EnumDBAction.ORDER_OWN_OFFICE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_OWN_OFFICE,
                Keys.None,
                null
            );

            DB_ACTION_DRIVER_OWN_OFFICE = new _ST_Action(
                EnumDBAction.DRIVER_OWN_OFFICE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_DRIVER_OWN_OFFICE,
                Keys.None,
                null
            );

            DB_ACTION_DRIVER_SHIFT_ONLINE = new _ST_Action(
                EnumDBAction.DRIVER_SHIFT_ONLINE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_DRIVER_SHIFT_ONLINE,
                Keys.None,
                null
            );


            // Set for sale and reset for sale use separate enum values but the same order_onsell
            // image.
            DB_ACTION_ORDER_SET_FOR_SALE = new _ST_Action(
                EnumDBAction.ORDER_SET_FOR_SALE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_SET_FOR_SALE,
                Keys.None,
                Properties.Resources.order_onsell
            );

            DB_ACTION_ORDER_RESET_FOR_SALE = new _ST_Action(
                EnumDBAction.ORDER_RESET_FOR_SALE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_RESET_FOR_SALE,
                Keys.None,
                Properties.Resources.order_onsell
            );

            // Shift begin uses Keys.Add with the status_4 image; shift end uses Keys.Subtract, the
            // keypad minus, with status_3.
            DB_ACTION_DRIVER_SHIFT_BEGIN = new _ST_Action(
                EnumDBAction.DRIVER_SHIFT_BEGIN,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_DRIVER_SHIFT_BEGIN,
                Keys.Add,
                Properties.Resources.status_4
            );

            DB_ACTION_DRIVER_SHIFT_END = new _ST_Action(
                EnumDBAction.DRIVER_SHIFT_END,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_DRIVER_SHIFT_END,
                Keys.Subtract,
                Properties.Resources.status_3
            );

            // End all reuses EnumDBAction.DRIVER_SHIFT_END, Keys.Subtract and status_3 from the
            // single shift end. Only the caption differs, so code that dispatches on the enum
            // treats both the same way.
            DB_ACTION_DRIVER_SHIFT_END_ALL = new _ST_Action(
                EnumDBAction.DRIVER_SHIFT_END,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_DRIVER_SHIFT_END_ALL,
                Keys.Subtract,
                Properties.Resources.status_3
            );

            // The car actions use the overload that takes two keys instead of a key and an image:
            // Add with Insert, and Subtract with Delete. All three car actions share
            // EnumDBAction.STAFF_UPDATE.
            DB_ACTION_STAFF_ADD_CAR = new _ST_Action(
                EnumDBAction.STAFF_UPDATE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_STAFF_ADD_CAR,
                Keys.Add,
                Keys.Insert
            );

            DB_ACTION_STAFF_DELETE_CAR = new _ST_Action(
                EnumDBAction.STAFF_UPDATE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_STAFF_DELETE_CAR,
                Keys.Subtract,
                Keys.Delete
            );

            // Set default car passes Keys.Space and null, so it fits the image overload with no
            // image. It shares STAFF_UPDATE with the add and delete car actions.
            DB_ACTION_STAFF_SET_DEFAULT_CAR = new _ST_Action(
                EnumDBAction.STAFF_UPDATE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_STAFF_SET_DEFAULT_CAR,
                Keys.Space,
                null
            );

            // The phone actions for offices, organizations and contractors use one pattern: add
            // with Add and Insert, delete with Subtract and Delete, edit with Return and Space.
            // Within each owner, all three map to the same update value of EnumDBAction.
            DB_ACTION_OFFICE_ADD_PHONE = new _ST_Action(
                EnumDBAction.OFFICE_UPDATE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_OFFICE_ADD_PHONE,
                Keys.Add,
                Keys.Insert
            );

            DB_ACTION_OFFICE_DELETE_PHONE = new _ST_Action(
                EnumDBAction.OFFICE_UPDATE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_OFFICE_DELETE_PHONE,
                Keys.Subtract,
                Keys.Delete
            );

            DB_ACTION_OFFICE_EDIT_PHONE = new _ST_Action(
                EnumDBAction.OFFICE_UPDATE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_OFFICE_EDIT_PHONE,
                Keys.Return,
                Keys.Space
            );

            // The organization phone actions all map to ORGANIZATION_UPDATE and repeat the office
            // key pairs.
            DB_ACTION_ORGANIZATION_ADD_PHONE = new _ST_Action(
                EnumDBAction.ORGANIZATION_UPDATE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORGANIZATION_ADD_PHONE,
                Keys.Add,
                Keys.Insert
                );

            DB_ACTION_ORGANIZATION_DELETE_PHONE = new _ST_Action(
                EnumDBAction.ORGANIZATION_UPDATE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORGANIZATION_DELETE_PHONE,
                Keys.Subtract,
                Keys.Delete
                );

            DB_ACTION_ORGANIZATION_EDIT_PHONE = new _ST_Action(
                EnumDBAction.ORGANIZATION_UPDATE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORGANIZATION_EDIT_PHONE,
                Keys.Return,
                Keys.Space
                );

            // The contractor phone actions all map to CONTRACTOR_UPDATE with the same key pairs.
            DB_ACTION_CONTRACTOR_ADD_PHONE = new _ST_Action(
                EnumDBAction.CONTRACTOR_UPDATE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_CONTRACTOR_ADD_PHONE,
                Keys.Add,
                Keys.Insert
                );

            DB_ACTION_CONTRACTOR_DELETE_PHONE = new _ST_Action(
                EnumDBAction.CONTRACTOR_UPDATE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_CONTRACTOR_DELETE_PHONE,
                Keys.Subtract,
                Keys.Delete
                );

            DB_ACTION_CONTRACTOR_EDIT_PHONE = new _ST_Action(
                EnumDBAction.CONTRACTOR_UPDATE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_CONTRACTOR_EDIT_PHONE,
                Keys.Return,
                Keys.Space
                );

            // Take order uses the three-argument form with Insert. Insert is also the second key
            // of the add-phone and add-car actions.
            DB_ACTION_ORDER_TAKE = new _ST_Action
                (
                    EnumDBAction.ORDER_TAKE,
                    LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_TAKE,
                    Keys.Insert
                );

            // Change order binds Home, also in the three-argument form with no image.
            DB_ACTION_ORDER_CHANGE_ORDER = new _ST_Action(
                EnumDBAction.ORDER_CHANGE_ORDER,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_CHANGE_ORDER,
                Keys.Home
            );

            // Sell binds Keys.Decimal, the keypad decimal key, with no image.
            DB_ACTION_ORDER_SELL = new _ST_Action
            (
                EnumDBAction.ORDER_SELL,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_SELL,
                Keys.Decimal
            );

            // The set-parking action maps to EnumDBAction.DRIVER_PARKING_SET_PARKING, while unset
            // uses DRIVER_UNSET_PARKING; the two values are not named symmetrically. Both actions
            // have Keys.None and no image.
            DB_ACTION_DRIVER_SET_PARKING = new _ST_Action(
                EnumDBAction.DRIVER_PARKING_SET_PARKING,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_DRIVER_SET_PARKING,
                Keys.None,
                null
            );

            DB_ACTION_DRIVER_UNSET_PARKING = new _ST_Action(
                EnumDBAction.DRIVER_UNSET_PARKING,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_DRIVER_UNSET_PARKING,
                Keys.None,
                null
            );

            // The unset and set status actions for a driver shift have their own enum values, no
            // key and no image.
            DB_ACTION_DRIVER_SHIFT_UNSET_STATUS = new _ST_Action(
                EnumDBAction.DRIVER_SHIFT_UNSET_STATUS,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_DRIVER_SHIFT_UNSET_STATUS,
                Keys.None,
                null
            );

            DB_ACTION_DRIVER_SHIFT_SET_STATUS = new _ST_Action(
                EnumDBAction.DRIVER_SHIFT_SET_STATUS,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_DRIVER_SHIFT_SET_STATUS,
                Keys.None,
                null
            );

            // The export, list-close, mute, message and document-export actions have no key. Their
            // images come from CYVADEX.Properties.Resources, written out in full here.
            DB_ACTION_EXPORT_EXCEL = new _ST_Action(
                EnumDBAction.EXPORT_EXCEL,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_EXPORT_EXCEL,
                Keys.None,
                CYVADEX.Properties.Resources.Excel2007
            );

            DB_ACTION_ORDER_LIST_CLOSE = new _ST_Action(
                EnumDBAction.ORDER_LIST_CLOSE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_LIST_CLOSE,
                Keys.None,
                CYVADEX.Properties.Resources.is_equal_cross
            );

            DB_ACTION_ORDER_LIST_MUTE = new _ST_Action(
                EnumDBAction.ORDER_LIST_MUTE,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ORDER_LIST_MUTE,
                Keys.None,
                CYVADEX.Properties.Resources.phone_volume_speaker
            );

            // The message action maps to EnumDBAction.MESSAGE_GET although its field name says
            // SET.
            DB_ACTION_SET_MESSAGE = new _ST_Action(
                EnumDBAction.MESSAGE_GET,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_SET_MESSAGE,
                Keys.None,
                CYVADEX.Properties.Resources.letter30x20
            );

            DB_ACTION_OPEN_OFFFICE_EXPORT = new _ST_Action(
                EnumDBAction.OPEN_OFFICE_EXPORT,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_OPEN_OFFFICE_EXPORT,
                Keys.None,
                CYVADEX.Properties.Resources.OOoWriter20x20
            );

            // The cashless correction, bonus and demand actions have no key and no image. The
            // demand action maps to EnumDBAction.DEMAND_SET.
            DB_ACTION_CORRECT_CASHLESS_ORDER = new _ST_Action(
                EnumDBAction.CORRECT_CASHLESS_ORDER,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_CORRECT_CASHLESS_ORDER,
                Keys.None,
                null
            );

            DB_ACTION_ACCOUNT_CLIENT_BONUS_ORDER_HANDS = new _ST_Action(
                EnumDBAction.ACCOUNT_CLIENT_BONUS_ORDER_HANDS,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_ACCOUNT_CLIENT_BONUS_ORDER_HANDS,
                Keys.None,
                null
            );

            DB_ACTION_DEMAND_BY_ORDER = new _ST_Action(
                EnumDBAction.DEMAND_SET,
                LocalizationStrings.DBActionAndStatus.DB_ACTION_DEMAND_BY_ORDER,
                Keys.None,
                null
            );

            // Other

            DB_DEFAULT_CAR_REGNUM_MASK_ID = "1"; // маска для регистрационного номера автомобиля

            // Строка для текста неизвестного адреса
            TXT_DEFAULT_ADDRESS_UNKNOWN_TEXT = "<" + LocalizationStrings.CommonStrings.ADDRESS_UNKNOWN.ToLower() + ">";

            // Таймеры
            DEF_I_TIMER_DB_SYNC = 60000;

            // Телефоны
            DEF_S_DLG_ORDERTAKE_CARCLASS = "55";
            // The two dropdown row counts take E_I_DB_INVALID_OBJECT instead of a literal, so they
            // change whenever that constant does. The car-class default above is the string "55",
            // so it is compared as text, not as a number.
            DEF_I_DLG_ORDERTAKE_DDLIST_ROWS = E_I_DB_INVALID_OBJECT;
            DEF_I_DLG_DDLIST_ROWS_MAX = E_I_DB_INVALID_OBJECT;

            // Изображения
            DEF_IMAGE = null;

            // Запрос клиентом адресов
            DEF_I_DB_ADDRESS_MAX_COUNT_ON_QUERY = 200;

            // Поиск Быстрого адреса по типу Быстрый адрес
            DEF_I_DB_FIND_QUICK_ADDRESS_WITH_QUICK_ADDRESS_TYPE_NAME = true;

            // Время повторной постановки мин.
            DEF_I_DB_ORDER_TIME_TO_SET_DRIVER = 15 ;

            // Время жизни заказа.
            DEF_I_ORDER_TIME_MAX_FROM_ACCEPT = 99;

            // This house-use type id, like the number-mask id, is the string "1", so it matches
            // only the text "1" and not, for example, "01".
            DB_DEFAULT_ADDRESS_HOUSE_USE_TYPE_ID = "1"; //"Жилой",

            // MessageBox: Error
            MB_CT_ERROR = LocalizationStrings.CommonStrings.ERROR;

            // This colour marks a control whose input is wrong, and the next field is the colour
            // to return to. That one is SystemColors.Window, which follows the system colour
            // scheme rather than a fixed white.
            FORM_CONTROL_BACKCOLOR_INCORRECT = Color.LightGoldenrodYellow;

            FORM_CONTROL_BACKCOLOR_CORRECT = System.Drawing.SystemColors.Window;

            // The runtime runs a static constructor once under its own lock, so every
            // lock(lockObject) anywhere shares this one instance.
            lockObject = new object();

            // The service images come in pairs: a plain image and a _time image for the same
            // service.
            service_taxi = CYVADEX.Properties.Resources.service_taxi;
            service_taxi_time = CYVADEX.Properties.Resources.service_taxi_time;

            service_evac = CYVADEX.Properties.Resources.service_evac;
            service_evac_time = CYVADEX.Properties.Resources.service_evac_time;

            service_cargo = CYVADEX.Properties.Resources.service_cargo;
            service_cargo_time = CYVADEX.Properties.Resources.service_cargo_time;

            service_passanger = CYVADEX.Properties.Resources.service_passanger;
            service_passanger_time = CYVADEX.Properties.Resources.service_passanger_time;

            // The office, premises and tourism images have no _time counterpart, unlike the other
            // services.
            service_t_office = CYVADEX.Properties.Resources.service_t_office;
            service_t_premises = CYVADEX.Properties.Resources.service_t_premises;
            service_t_turizm = CYVADEX.Properties.Resources.service_t_turizm;

            service_econom = CYVADEX.Properties.Resources.service_econom;
            service_econom_time = CYVADEX.Properties.Resources.service_econom_time;

            service_VIP = CYVADEX.Properties.Resources.service_VIP;
            service_VIP_time = CYVADEX.Properties.Resources.service_VIP_time;

            service_AdvertAction = CYVADEX.Properties.Resources.service_AdvertAction;
            service_AdvertAction_time = CYVADEX.Properties.Resources.service_AdvertAction_time;

            service_bucket = CYVADEX.Properties.Resources.service_bucket;
            service_bucket_time = CYVADEX.Properties.Resources.service_bucket_time;

            service_three = CYVADEX.Properties.Resources.service_three;
            service_three_time = CYVADEX.Properties.Resources.service_three_time;

            service_two = CYVADEX.Properties.Resources.service_two;
            service_two_time = CYVADEX.Properties.Resources.service_two_time;

            service_deshevoe = CYVADEX.Properties.Resources.service_deshevoe;
            service_deshevoe_time = CYVADEX.Properties.Resources.service_deshevoe_time;

            service_super = CYVADEX.Properties.Resources.service_super;
            service_super_time = CYVADEX.Properties.Resources.service_super_time;

            // The order action icons (edit, set driver, phone call) are loaded here along with the
            // service images, so all resource images are read when the class is first used.
            order_action_edit_order_small = CYVADEX.Properties.Resources.edit_order_small;
            order_action_set_driver = CYVADEX.Properties.Resources.set_driver;
            order_action_phone_call = CYVADEX.Properties.Resources.phone_call;

            // The source icons use three phone colours, green, yellow and red, followed by the
            // other source icons.
            order_source_cellphone1 = CYVADEX.Properties.Resources.Cellphone_green;
            order_source_cellphone2 = CYVADEX.Properties.Resources.Cellphone_yellow;
            order_source_cellphone3 = CYVADEX.Properties.Resources.Cellphone_red;
            order_source_yandex = CYVADEX.Properties.Resources.yandex_icon_rus;
            order_source_widget = CYVADEX.Properties.Resources.widget_order;
            // The star icons for one, two and three stars come from resources named _1star to
            // _3star; the leading underscore is there because an identifier cannot start with a
            // digit.
            order_source_1star = CYVADEX.Properties.Resources._1star;
            order_source_2star = CYVADEX.Properties.Resources._2star;
            order_source_3star = CYVADEX.Properties.Resources._3star;
            order_source_spam = CYVADEX.Properties.Resources.spam_16px;
        }

        // only the digits of the text (registration numbers sort by them)
        public static string LeaveNumerals(string _sText)
        {
            // A null text is treated as empty and gives an empty string. Otherwise every character
            // for which char.IsDigit is true is kept, in order; for example "А123ВС77" gives
            // "12377". char.IsDigit accepts Unicode decimal digits from any script, not only 0 to
            // 9.
            return new string((_sText ?? "").Where(char.IsDigit).ToArray());
        }

        /// <summary>
        /// The photo scaled to fit _iWidth x _iHeight, keeping its proportions; null with no picture.
        /// </summary>
        public static Bitmap ResizeImage(byte[] _bPhoto, int _iWidth, int _iHeight)
        {
            // A null or empty array returns null before any stream is opened, so callers must
            // handle null.
            if (_bPhoto == null || _bPhoto.Length == 0) return null;
            // The stream and the decoded image are both disposed when this returns. That is
            // possible because the other overload draws into a new Bitmap, which does not depend
            // on either one. Bytes that are not a valid image make Image.FromStream throw, and
            // nothing here catches it.
            using (var ms = new System.IO.MemoryStream(_bPhoto))
            using (var img = Image.FromStream(ms))
                return ResizeImage(img, _iWidth, _iHeight);
        }

        /// <summary>
        /// This overload does not dispose the image it is given, while the caller owns and must
        /// dispose the Bitmap it returns.
        /// </summary>
        public static Bitmap ResizeImage(Image _img, int _iWidth, int _iHeight)
        {
            // A null image, an image with no size, or a target width or height of zero or less
            // returns null instead of failing when the scale is computed.
            if (_img == null || _img.Width <= 0 || _img.Height <= 0 || _iWidth <= 0 || _iHeight <= 0) return null;
            // The smaller of the two ratios keeps the proportions. For example, 800x600 into
            // 200x200 gives min(0.25, 0.333) = 0.25. The scale can also exceed 1: 50x40 into
            // 200x200 gives 4, so small images are enlarged.
            double scale = Math.Min((double)_iWidth / _img.Width, (double)_iHeight / _img.Height);
            // The casts truncate, so 800x600 at 0.25 becomes 200x150. Math.Max keeps each side at
            // least 1: 1000x1 into 100x100 scales to 100x0.1, which truncates to 0 and is raised
            // to 1.
            var bmp = new Bitmap(Math.Max(1, (int)(_img.Width * scale)), Math.Max(1, (int)(_img.Height * scale)));
            using (var g = Graphics.FromImage(bmp))
            {
                // Bicubic interpolation is set before drawing, so it applies to both shrinking and
                // enlarging.
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                // The source is drawn over the whole new bitmap, so the result is exactly the
                // scaled size and has no empty margins.
                g.DrawImage(_img, 0, 0, bmp.Width, bmp.Height);
            }
            // The Graphics object is disposed before this return, so everything drawn is already
            // in the bitmap.
            return bmp;
        }

        /// <summary>
        /// The order panel's colour: bad story first, then a read-only order, a cashless order
        /// (darker once its tariff was locked), else the window colour.
        /// </summary>
        public static Color get_ColorByTariffPayType(bool _bCashless, bool _bTariffLocked, bool _bReadOnly, bool _bBadStory)
        {
            // The checks run in order of weight, and the first true flag wins. A cashless
            // read-only order is therefore Gainsboro, and any bad-story order is MistyRose,
            // whatever the other flags say.
            if (_bBadStory) return Color.MistyRose;
            if (_bReadOnly) return Color.Gainsboro;
            // The tariff-lock flag matters only for a cashless order that is neither bad story nor
            // read-only: locked gives LightSteelBlue, unlocked gives LightCyan.
            if (_bCashless) return _bTariffLocked ? Color.LightSteelBlue : Color.LightCyan;
            // With no flag set, the result is SystemColors.Control, which follows the system
            // colour scheme rather than a fixed colour.
            return SystemColors.Control;
        }

        /// <summary>
        /// The service cell's colour, in the same order of weight: bad story, cashless, intercity,
        /// a woman driver only; white for a plain order.
        /// </summary>
        public static Color get_ServicePayType_BackColor(bool _bCashless, bool _bInterCity, bool _bBadStory, bool _bOnlyWoman)
        {
            // Bad story is checked first here too, so a bad-story cashless order gets MistyRose,
            // the same as in the panel colour above.
            if (_bBadStory) return Color.MistyRose;
            if (_bCashless) return Color.LightCyan;
            // Intercity is checked only after cashless, so a cashless intercity order is LightCyan
            // rather than PaleGoldenrod.
            if (_bInterCity) return Color.PaleGoldenrod;
            if (_bOnlyWoman) return Color.Pink;
            // When no flag is set the result is fixed white, not a system colour as in
            // get_ColorByTariffPayType.
            return Color.White;
        }

        /// <summary>
        /// The innermost focused control under _control (following ActiveControl down); null when
        /// nothing is given.
        /// </summary>
        public static Control FindFocused(Control _control)
        {
            // A null argument or a control that is not a ContainerControl leaves container null.
            // The loop is then skipped and the argument comes back unchanged, which means null for
            // null.
            ContainerControl container = _control as ContainerControl;
            // The loop stops when a container has no active control, or when it reports the
            // current control itself as active; without that second check, the loop would never
            // end in that case.
            while (container != null && container.ActiveControl != null && container.ActiveControl != _control)
            {
                // ActiveControl can be a control several levels down, including one inside plain
                // panels, so only ContainerControl levels need a step of this loop.
                _control = container.ActiveControl;
                container = _control as ContainerControl;
            }
            // The result is the deepest control reached. If the argument is a container that has
            // no active control, the result is that container itself.
            return _control;
        }
    }
}
