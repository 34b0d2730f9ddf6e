/*
 * Map marker that draws a 111-pixel square outline with a 5-pixel blue pen, centred on its point,
 * and releases its pen and inner marker on Dispose.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using SmartMap;
using SmartMap.WindowsForms;
using SmartMap.WindowsForms.Markers;

namespace Demo.WindowsForms.CustomMarkers
{
	[Serializable]
	public class CacheMapMarkerRect : 
		CacheMapMarker,
		ISerializable
	{
		/// <summary>
		/// Left out of serialization; only the public constructor assigns Pen, and the
		/// deserializing constructor does not.
		/// </summary>
		[NonSerialized] public Pen                    Pen;
		[NonSerialized] public CacheMapMarkerGoogle	 InnerMarker;

		public CacheMapMarkerRect( string id, PointLatLng p ):base( id, p )
		{
         Pen = new Pen( Brushes.Blue, 5 );
         this.Size = new System.Drawing.Size( 111, 111 );
			// Negative half size centres the square on the point: 111 / 2 = 55 in integer
			// division, so the offset is (-55, -55).
			this.Offset = new System.Drawing.Point( -Size.Width/2, -Size.Height/2 );
		}

		public override void OnRender( Graphics g )
		{
			g.DrawRectangle( Pen, new Rectangle( LocalPosition.X, LocalPosition.Y, Size.Width, Size.Height ) );
		}

		/// <summary>
		/// Fields are set to null after disposal so a second Dispose skips them, and base.Dispose
		/// runs last.
		/// </summary>
		public override void Dispose()
		{
			if( Pen != null )
			{
				Pen.Dispose();
				Pen = null;
			}

			if( InnerMarker != null )
			{
				InnerMarker.Dispose();
				InnerMarker = null;
			}

            base.Dispose();
		}

		#region ISerializable Members

		// Populates a SerializationInfo with the data needed to serialize the target object.
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only the base class's state is written; Pen and InnerMarker are not saved.
			base.GetObjectData(info,context);
		}

		// The special constructor is used to deserialize values.
		protected CacheMapMarkerRect(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion
	}
}
