/*
 * Maps a service code to its icon for WPF bindings. Convert reads the bound value as text and
 * picks the matching bitmap from the project resources. Codes it does not list get a generic icon.
 * Each branch follows the same GDI round trip: the System.Drawing bitmap becomes an unmanaged
 * HBITMAP, WPF copies its pixels into a BitmapSource, and the finally block frees the HBITMAP.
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
	/// Shares its codes with AddServiceNameToImageDisable, which returns the Disable-suffixed
	/// resources, so a new service code has to be added to both switches for the two icon sets to
	/// stay in step.
	/// </summary>
	internal class AddServiceNameToImage : IValueConverter
	{
		// Use interop to call the method necessary to clean up the unmanaged memory that
		// System.Drawing.Bitmap allocates.
		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// The value must be non-null: ToString is called on it with no check, so a null throws
		/// before any handle is created.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Starts as the zero handle so the finally block has a value to pass to DeleteObject
			// even if an exception comes before any HBITMAP exists.
			var hBitmap = new IntPtr();
			try
			{
			    Bitmap bitmap;

				// Matching uses the value's ToString text, so an enum member and a string of the
				// same name both work. The switch compares exactly and case-sensitively, so
				// "service_wifi" falls through to the default icon.
				string serviceName = value.ToString();
                switch (serviceName)
                {
					case "SERVICE_FOREIGN_CAR_ONLY":
						bitmap = Properties.Resources.ForeignCar;
						// GetHbitmap creates a separate GDI bitmap, which is why the
						// System.Drawing bitmap can be disposed on the next line while the handle
						// stays valid.
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						// IntPtr.Zero means no palette, Int32Rect.Empty takes the whole bitmap and
						// FromEmptyOptions keeps its size. The return value is built before the
						// finally block runs, so the pixels are copied out before DeleteObject
						// frees the handle.
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_NEWSPAPERS":
						bitmap = Properties.Resources.NewsPappers;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_ANIMAL_TRANSPORTATION":
						bitmap = Properties.Resources.Pets;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_QUIET_DRIVER":
						bitmap = Properties.Resources.MuteDriver;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_UNIVERSAL_CAR":
						bitmap = Properties.Resources.StationWagon;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_NO_BRANDING":
						bitmap = Properties.Resources.WhithoutBrend;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_WIFI":
						bitmap = Properties.Resources.Wi_Fi;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_LUGGAGE_INSIDE":
						bitmap = Properties.Resources.Baggage;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_LARGE_TRUNK":
						bitmap = Properties.Resources.BigBaggage;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_CHILD_BOOSTER":
						bitmap = Properties.Resources.Booster;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_FEMALE_DRIVER":
						bitmap = Properties.Resources.DriverWoman;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_MEETING_WITH_PLATE":
						bitmap = Properties.Resources.Nameplate;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_LUGGAGE_CARRYING":
						bitmap = Properties.Resources.BringLuggage;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
					
					case "SERVICE_CHILD_SEAT":
						bitmap = Properties.Resources.BabyChair;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_ADDITIONAL_ADDRESS":
						bitmap = Properties.Resources.AdditionalAddress;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

					case "SERVICE_AIR_CONDITIONING":
						bitmap = Properties.Resources.Conditioner;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    
					case "SERVICE_SMOKING_INTERIOR":
						bitmap = Properties.Resources.Smoking;
						hBitmap = bitmap.GetHbitmap();
						bitmap.Dispose();
						return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
				// Any code not listed above, including an empty string, ends up here with the
				// Different resource.
				bitmap = Properties.Resources.Different;
				hBitmap = bitmap.GetHbitmap();
				bitmap.Dispose();
				return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
			}
			finally
			{
				// Runs on every exit, including each return inside the switch; without it every
				// conversion would leave one GDI object allocated.
				DeleteObject(hBitmap);
			}
		}

		/// <summary>
		/// The converter is one-way; a binding that pushes the image back to its source gets
		/// NotImplementedException.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
