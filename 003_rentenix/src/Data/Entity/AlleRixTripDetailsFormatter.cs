using System;
using System.Linq;
using cyvadex.core.Utils;
using cyvadex.core.Data;


namespace rentenix.Data.Entity
{
    /// <summary>
    /// Builds the human-readable Russian fare breakdown for one trip; each cost line appears only
    /// when its amount is non-zero, so an all-zero trip with no extras, total or discount yields an
    /// empty string.
    /// </summary>
    class AlleRixTripDetailsFormatter : IFormatProviderTripDetails 
    {
        public String TripDetailsGetDescription(TripDetails tripDetails, OrganizationCurrency currency)
        {
            // An extra service with exactly one unit prints no multiplier; any other count prints
            // "x" plus the count truncated to an integer.
            const int NUMERIC_ONE = 1;

            String retValue = ""; // 'Инициализируем возвращаемое значение

            // 'Если валюта заказа найдена, то считываем
            String strCurrency = currency != null ? " " + currency.CurrencyShortName : "";

            // 'Если указано водителем
            if (tripDetails.DriverSpecified)
            {
                // 'Указано водителем
                retValue += string.Format("Указано водителем: \r\n");
            }

            // 'Если указано диспетчером
            if (tripDetails.DispatcherSpecified)
            {
                // 'Указано диспетчером
                retValue += string.Format("Указано диспетчером: \r\n");
            }

            // 'Минималка
            if (tripDetails.PrepaySum != 0)
            {
                // 'Минималка
                retValue += string.Format(Global.Provider, "Минималка: {0:#.##}{1}", tripDetails.PrepaySum, strCurrency);

                // 'Если в минималку включены расстояние или время, то
                if (tripDetails.PrepaidDistanceUnits != 0 || tripDetails.PrepaidTimeUnits != 0)
                {
                    // 'Начало
                    retValue += " (включено";
                }

                // 'Если расстояние указано
                if (tripDetails.PrepaidDistanceUnits != 0)
                {
                    // 'Расстояние
                    retValue += string.Format(Global.Provider, " {0:#.##} км", tripDetails.PrepaidDistanceUnits);
                }

                // 'Если Расстояние и время заданы
                if (tripDetails.PrepaidDistanceUnits != 0 && tripDetails.PrepaidTimeUnits != 0)
                {
                    // 'и
                    retValue += " и";
                }

                // 'Если время указано
                if (tripDetails.PrepaidTimeUnits != 0)
                {
                    // 'Время
                    retValue += string.Format(Global.Provider, " {0:#.##} мин", tripDetails.PrepaidTimeUnits);
                }

                // Re-checks the same condition as the opening " (включено" so the parenthesis is
                // closed only when it was opened.
                if (tripDetails.PrepaidDistanceUnits != 0 || tripDetails.PrepaidTimeUnits != 0)
                {
                    // 'Конец
                    retValue += ")";
                }

                // The "#.##" format prints a sum below one without a leading digit, e.g. 0.5
                // becomes ".5".
                retValue += " \r\n";
            }

            // 'Если стоимость за расстояне удалось получить, то
            if (tripDetails.DistanceSum != 0)
            {
                // 'За расстояние X.XX руб (XX.XX км)
                retValue += string.Format(Global.Provider, "За расстояние {0:#.##}{2} ({1:#.##} км) \r\n", tripDetails.DistanceSum, tripDetails.DistanceUnits, strCurrency);
            }

            // 'Если стоимость за время удалось получить, то
            if (tripDetails.TimeSum != 0)
            {
                // 'За время X.XX руб (XX.XX мин)
                retValue += string.Format(Global.Provider, "За время {0:#.##}{2} ({1:#.##} мин) \r\n", tripDetails.TimeSum, tripDetails.TimeUnits, strCurrency);
            }

            // 'Если стоимость за простой удалось получить, то
            if (tripDetails.DowntimeSum != 0)
            {
                // ' Простой X.XX руб (XX.XX мин)
                retValue += string.Format(Global.Provider, "Простой {0:#.##}{2} ({1:#.##} мин) \r\n", tripDetails.DowntimeSum, tripDetails.DowntimeUnits, strCurrency);
            }

            // 'Необходимо зафиксировать общую стоимость доп. услуг

            Decimal additionalTariffsSum = new decimal();

            // 'Проверка дополнительных услуг
            if (tripDetails.AdditionalTripDetails != null && tripDetails.AdditionalTripDetails.Count() != 0)
            {
                // 'Есть коллекция с дополнительными услугами, выводим
                retValue += "Дополнительные услуги:\r\n";
                
                // 'Проходим по всем услугам
                foreach (TripDetail item in tripDetails.AdditionalTripDetails)
                {
                    // 'Что бы по умолчанию убиралась сумма в 0
                    if (item.Sum == null)
                    {
                        // Writes back into the shared detail item, so a null sum stays 0 for later
                        // readers and the sum below never casts a null.
                        item.Sum = 0;
                    }

                    // Lookup can miss; the null-conditional then leaves the service name blank
                    // instead of throwing.
                    AdditionalService additionalService = rentenix.Data.Connect.ConnectManager.AdditionalServiceReference.Find(item.Code);

                    // 'Формируем сроку
                    retValue += string.Format("{0} {1} {2}{3}\r\n", additionalService?.ServiceName, (item.Units == NUMERIC_ONE ? "" : String.Format("x{0}", ((int)item.Units).ToString())), (item.Sum != (int)item.Sum) ? item.Sum : (int)item.Sum, strCurrency);

                    // 'Фиксируем сумму
                    additionalTariffsSum += (decimal)item.Sum;
                }
            }

            // 'Считаем общую сумму
            Decimal fullOrderCost = tripDetails.PrepaySum + tripDetails.DistanceSum + tripDetails.TimeSum + tripDetails.DowntimeSum + additionalTariffsSum;

            // 'Проверка общей суммы на ноль
            if (fullOrderCost != 0)
            {
                // 'Общая стоимость
                retValue += string.Format(Global.Provider, "Общая стоимость {0:#.##}{1} \r\n", fullOrderCost, strCurrency);

                // 'Если удалось найти округленную сумму стоимости поездки
                if (tripDetails.TotalCost != null && tripDetails.TotalCost != 0 && tripDetails.TotalCost != fullOrderCost)
                {
                    // 'и она не равна нулю и не равняется общей стоимости, то
                    fullOrderCost = (decimal)tripDetails.TotalCost;

                    // 'Округлённая стоимость поездки
                    retValue += string.Format(Global.Provider, "После округления {0:#.##}{1} \r\n", fullOrderCost, strCurrency);
                }

                // The discount is subtracted from the rounded total when one was applied, e.g. 412
                // rounded to 410 with discount 10 prints 400.
                if (tripDetails.Discount != null && tripDetails.Discount != 0)
                {
                    // 'Если Скидка
                    retValue += string.Format(Global.Provider, "Скидка {0:#.##}{1} \r\n", tripDetails.Discount, strCurrency);

                    // 'Общая сумма с учетом скидки
                    retValue += string.Format(Global.Provider, "Всего с учетом скидки {0:#.##}{1}", fullOrderCost - tripDetails.Discount, strCurrency);
                }
            }
            else
            {
                // 'Если общая стоимость поездки заполнена, то
                if (tripDetails.TotalCost != null && tripDetails.TotalCost != 0)
                {
                    // With no itemised costs the server total stands in as the full cost, so a
                    // discount can still be shown against it.
                    fullOrderCost = (decimal)tripDetails.TotalCost;
                    retValue += string.Format(Global.Provider, "Общая стоимость {0:#.##}{1} \r\n", fullOrderCost, strCurrency);
                }

                // 'Если Скидка
                if (tripDetails.Discount != null && tripDetails.Discount != 0)
                {
                    // When no total was supplied, fullOrderCost is still 0 here and the discounted
                    // total prints the discount negated, e.g. 10 gives "-10".
                    retValue += string.Format(Global.Provider, "Скидка {0:#.##}{1} \r\n", tripDetails.Discount, strCurrency);

                    // 'Общая сумма с учетом скидки
                    retValue += string.Format(Global.Provider, "Всего с учетом скидки {0:#.##}{1}", fullOrderCost - tripDetails.Discount, strCurrency);
                }
            }

            return retValue;
        }
    }
}
