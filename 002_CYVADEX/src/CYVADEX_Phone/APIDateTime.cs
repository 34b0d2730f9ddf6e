/*
 * Wraps Win32 time functions and converts between a .NET DateTime and the 16-byte Win32 SYSTEMTIME
 * layout. That layout holds eight little-endian 16-bit fields: year, month, day of week, day,
 * hour, minute, second and millisecond. A buffer filled by GetSystemTime can be turned into a
 * DateTime, and a DateTime can be packed back into such a buffer.
 */
using System;
using System.Runtime.InteropServices;
using CYVADEX.App;

namespace CYVADEX.CYVADEX_Phone
{
	public class APIDateTime
	{
		//Разнообразные функции для работы с датой и временем
		[DllImport("Netapi32.dll", EntryPoint = "NetRemoteTOD", SetLastError = true, CharSet = CharSet.Unicode)]
		public static extern int NetRemoteTOD(string UncServerName, byte[] BufferPtr);

		/// <summary>
		/// Win32 SetSystemTime takes the new time as UTC and returns false on failure; with
		/// SetLastError the cause can be read through Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint = "SetSystemTime", SetLastError = true, CharSet = CharSet.Ansi)]
		public static extern bool SetSystemTime(ref SYSTEMTIME Time);

		[DllImport("Kernel32.dll", EntryPoint = "SetLocalTime", SetLastError = true, CharSet = CharSet.Ansi)]
		public static extern bool SetLocalTime(ref SYSTEMTIME Time);

		/// <summary>
		/// Fills the buffer with the current UTC time in SYSTEMTIME layout, so it must hold at
		/// least the 16 bytes that ConevrtAPIDateTimeToNETDateTime reads.
		/// </summary>
		[DllImport("Kernel32.dll", EntryPoint = "GetSystemTime", SetLastError = true, CharSet = CharSet.Ansi)]
		public static extern void GetSystemTime(byte[] dtGet);

		[DllImport("Kernel32.dll", EntryPoint = "GetLocalTime", SetLastError = true, CharSet = CharSet.Ansi)]
		public static extern bool GetLocalTime(ref SYSTEMTIME Time);

		/// <summary>
		/// Переводит время полученое библиотекой в текущее время
		/// </summary>
		/// <param name="pbAPISysTime">Время</param>
		/// <returns></returns>
		public static DateTime ConevrtAPIDateTimeToNETDateTime(byte[] pbAPISysTime)
		{
			// Each field is its high byte shifted left by 8 plus its low byte, and bytes 4 and 5
			// (day of week) are skipped. Example: millisecond bytes 14 = 244 and 15 = 1 give 256 +
			// 244 = 500.
			int iYear = pbAPISysTime[1];
			iYear = iYear <<= 8;
			iYear += pbAPISysTime[0];

			int iMonth = pbAPISysTime[3];
			iMonth = iMonth <<= 8;
			iMonth += pbAPISysTime[2];

			int iDay = pbAPISysTime[7];
			iDay = iDay <<= 8;
			iDay += pbAPISysTime[6];

			int iHours = pbAPISysTime[9];
			iHours = iHours <<= 8;
			iHours += pbAPISysTime[8];

			int iMinutes = pbAPISysTime[11];
			iMinutes = iMinutes <<= 8;
			iMinutes += pbAPISysTime[10];

			int iSeconds = pbAPISysTime[13];
			iSeconds = iSeconds <<= 8;
			iSeconds += pbAPISysTime[12];

			int iMilliseconds = pbAPISysTime[15];
			iMilliseconds = iMilliseconds <<= 8;
			iMilliseconds += pbAPISysTime[14];

			// The DateTime constructor throws ArgumentOutOfRangeException for impossible values
			// such as month 0 or day 32. A buffer shorter than 16 bytes fails earlier with
			// IndexOutOfRangeException.
			return new DateTime(iYear, iMonth, iDay, iHours, iMinutes, iSeconds, iMilliseconds);
		}

		/// <summary>
		/// Подготавливает время для синхронизации на узле LSIP
		/// </summary>
		/// <param name="dtNETDateTime"></param>
		/// <returns></returns>
		public static byte[] ConvertNETDateTimeToAPIDateTime(DateTime dtNETDateTime)
		{
			byte[] pbAPISysTime = new byte[16];

			// Fields are copied as they stand, low byte first, with no local/UTC conversion.
			// Example: millisecond 999 gives byte 14 = 231 and byte 15 = 3, since 3 * 256 + 231 =
			// 999.
			pbAPISysTime[0] = (byte)(dtNETDateTime.Year);
			pbAPISysTime[1] = (byte)(dtNETDateTime.Year >> 8);
			pbAPISysTime[2] = (byte)(dtNETDateTime.Month);
			pbAPISysTime[3] = (byte)(dtNETDateTime.Month >> 8);
			// DayOfWeek counts from Sunday = 0, as the SYSTEMTIME day-of-week field does, so the
			// plain cast fits; byte 5 is its high byte and is always zero.
			pbAPISysTime[4] = (byte)(dtNETDateTime.DayOfWeek);
			pbAPISysTime[5] = 0;
			pbAPISysTime[6] = (byte)(dtNETDateTime.Day);
			pbAPISysTime[7] = (byte)(dtNETDateTime.Day >> 8);
			pbAPISysTime[8] = (byte)(dtNETDateTime.Hour);
			pbAPISysTime[9] = (byte)(dtNETDateTime.Hour >> 8);
			pbAPISysTime[10] = (byte)(dtNETDateTime.Minute);
			pbAPISysTime[11] = (byte)(dtNETDateTime.Minute >> 8);
			pbAPISysTime[12] = (byte)(dtNETDateTime.Second);
			pbAPISysTime[13] = (byte)(dtNETDateTime.Second >> 8);
			pbAPISysTime[14] = (byte)(dtNETDateTime.Millisecond);
			pbAPISysTime[15] = (byte)(dtNETDateTime.Millisecond >> 8);

			return pbAPISysTime;
		}
	}
}
