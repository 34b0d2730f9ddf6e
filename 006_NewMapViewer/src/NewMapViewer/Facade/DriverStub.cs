/*
 * Holds the values an IDriver exposes as plain properties set by the constructor; Id cannot change
 * afterwards, while position, status and text can be reassigned by any caller.
 */
using System;
using NewMapViewer.Abstract;

namespace NewMapViewer.Facade
{
    public class DriverStub : IDriver
    {
        public DriverStub(String id, GeoPoint position, DriverStatus status, String text)
        {
            Id = id;
            Position = position;
            Status = status;
            Text = text;
        }

        #region IDriver Members

        public String Id { get; private set; }

        public GeoPoint Position { get; set; }

        public DriverStatus Status { get; set; }

        public String Text { get; set; }

        #endregion
    }
}
