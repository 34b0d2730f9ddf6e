/*
 * Rounds a positive sum up to a step chosen from its magnitude and, when a tariff is given, from
 * the tariff's per-kilometre price. It then halves the step if rounding would add more than 5% of
 * the sum.
 */
using System;


using cyvadex.core.Data;


namespace cyvadex.core.Utils
{
    public class Rounding
    {

        public decimal get_RoundSum(decimal _dSum, Order _stOrder, TariffClient_old _stTariffClientOld)
        {
            //Округление не требуется
            if (_dSum <= 0)
                return _dSum;

            decimal dSum = _dSum;
            decimal d = 0.001M;

            int iStart;
            decimal dDeltaHome, dDelta;
            decimal dRoundSum, dSumRes;
            int iMinKm;

            //Коэффициец переходного участка для типиковых вариантов расчета
            if (_stTariffClientOld != null)
            {
                //При определенных условиях округление не требуется (поездка до дома)
                if (_stTariffClientOld.MinimumSum.HasValue && Math.Abs(_stTariffClientOld.MinimumSum.Value - _dSum) < d)
                    return _dSum;

                // Example: MinimumSum 600, MinimumKM 10 and CostKM 20 give dDelta (600 + 0*20)/10
                // = 60, so iStart is 1. Without a tariff, iStart is -2.
                iMinKm = (_stTariffClientOld.MinimumKM.HasValue && _stTariffClientOld.MinimumKM.Value > 10) ? _stTariffClientOld.MinimumKM.Value : 10;
                
                dDelta = (_stTariffClientOld.MinimumSum.HasValue ? _stTariffClientOld.MinimumSum.Value : 0) +
                         ((decimal)iMinKm - ((_stTariffClientOld.MinimumKM.HasValue ? _stTariffClientOld.MinimumKM.Value : 0))) * (_stTariffClientOld.CostKM.HasValue ? _stTariffClientOld.CostKM.Value : 0);

                dDelta = dDelta / (decimal)iMinKm;
                
                if (dDelta >= 50)
                    iStart = 1;
                else
                    if (dDelta >= 10)
                    iStart = 0;
                else
                        if (dDelta >= 3)
                    iStart = -1;
                else
                    iStart = -2;
            }
            else
                iStart = -2;
            //~ Коэффициец переходного участка для типиковых вариантов расчета

            dRoundSum = (decimal)Math.Pow(10, (double)(iStart + 1));
            dSumRes = _dSum;

            //Коэффициец переходного участка для любых вариантов расчета
            for (int i = iStart + 4; ; i++)
            {
                if (dSum >= (decimal)Math.Pow(10, i))
                    dRoundSum *= 10;
                else
                    break;
            }


            // Rounds up to the next step unless the remainder is under 0.001. So 1230 gives 1300,
            // but the added 70 exceeds 5% of 1230 (61.5), so the step halves to 50 and the result
            // is 1250.
            dSumRes = Math.Truncate(dSum / dRoundSum) * dRoundSum + ((dSum % dRoundSum) < d ? 0 : dRoundSum);

            if (dSumRes - dSum > (dSum * 0.05M))
                dRoundSum = dRoundSum / 2;

            dSumRes = Math.Truncate(dSum / dRoundSum) * dRoundSum + ((dSum % dRoundSum) < d ? 0 : dRoundSum);

            System.Console.WriteLine(string.Format("dSum={0} iStart={1} dRoundSum={2} dSumRes={3}", dSum, iStart, dRoundSum, dSumRes));

            return dSumRes;
        }
    }

}
