/*
 * Gives the inactive-state icon for a service code, using the same codes as AddServiceNameToImage
 * but each mapped to its Disable-suffixed resource. Unknown codes get DifferentDisable. Every path
 * turns the resource bitmap into an HBITMAP, copies it into a WPF BitmapSource and then releases
 * the HBITMAP in finally, so no GDI object outlives a call.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace wpf_project.Converters
{
	/// <summary>
	/// Stateless apart from the imported DeleteObject, so one instance can serve any number of
	/// bindings.
	/// </summary>
	internal class AddServiceNameToImageDisable : IValueConverter
	{
		// Use interop to call the method necessary to clean up the unmanaged memory that
		// System.Drawing.Bitmap allocates.
		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// Requires a non-null value, because value.ToString() runs before anything else. The
		/// result is always a BitmapSource, since unmatched codes still return an image.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Holds IntPtr.Zero until a branch assigns a real handle; the finally block passes
			// whatever it holds at exit.
			var hBitmap = new IntPtr();
			try
			{
			    Bitmap bitmap;

				// Uses the value's text, so both enum members and plain strings work. Matching is
				// ordinal and case-sensitive: "SERVICE_WIFI" matches, but "Service_Wifi" gets the
				// fallback icon.
				string serviceName = value.ToString();
                switch (serviceName)
                {
					case "SERVICE_FOREIGN_CAR_ONLY":
						bitmap = Properties.Resources.ForeignCarDisable;
						// The handle refers to a new GDI bitmap owned by this method, independent
						// of the managed Bitmap object.
						hBitmap = bitmap.GetHbitmap();
						// Disposing here is possible because the handle from GetHbitmap no longer
						// depends on the managed bitmap.
						bitmap.Dispose();
						// The BitmapSource holds its own copy of the pixels: no palette
						// (IntPtr.Zero), the full image (Int32Rect.Empty) and the original size.
						// This is why the HBITMAP can be deleted as soon as this returns.
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_NEWSPAPERS":
						bitmap = Properties.Resources.NewsPappersDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_ANIMAL_TRANSPORTATION":
						bitmap = Properties.Resources.PetsDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_QUIET_DRIVER":
						bitmap = Properties.Resources.MuteDriverDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_UNIVERSAL_CAR":
						bitmap = Properties.Resources.StationWagonDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_NO_BRANDING":
						bitmap = Properties.Resources.WhithoutBrendDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_WIFI":
						bitmap = Properties.Resources.Wi_FiDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_LUGGAGE_INSIDE":
						bitmap = Properties.Resources.BaggageDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_LARGE_TRUNK":
						bitmap = Properties.Resources.BigBaggageDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_CHILD_BOOSTER":
						bitmap = Properties.Resources.BoosterDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_FEMALE_DRIVER":
						bitmap = Properties.Resources.DriverWomanDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_MEETING_WITH_PLATE":
						bitmap = Properties.Resources.NameplateDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_LUGGAGE_CARRYING":
						bitmap = Properties.Resources.BringLuggageDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
					
					case "SERVICE_CHILD_SEAT":
						bitmap = Properties.Resources.BabyChairDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_ADDITIONAL_ADDRESS":
						bitmap = Properties.Resources.AdditionalAddressDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_AIR_CONDITIONING":
						bitmap = Properties.Resources.ConditionerDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    
					case "SERVICE_SMOKING_INTERIOR":
						bitmap = Properties.Resources.SmokingDisable;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
				// Reached only when no case matched, for example an empty string or a code added
				// elsewhere but not here.
				bitmap = Properties.Resources.DifferentDisable;
				hBitmap = bitmap.GetHbitmap();
				bitmap.Dispose();
				return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
			}
			finally
			{
				// Executes after the return value is computed, on both normal and exceptional
				// exits, so the HBITMAP from whichever branch ran is always released.
				DeleteObject(hBitmap);
			}
		}

		/// <summary>
		/// Only one-way bindings can use this converter.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
