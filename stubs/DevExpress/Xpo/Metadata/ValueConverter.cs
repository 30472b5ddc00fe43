// Part of the DevExpress XPO stand-in (written from this repo's callers): value converters between a member's type and its column's type.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DevExpress.Xpo.Metadata
{
    public abstract class ValueConverter
    {
        public abstract Type StorageType { get; }
        public abstract object ConvertToStorageType(object value);
        public abstract object ConvertFromStorageType(object value);
    }

    /// <summary>Stores an Image as the bytes of a PNG.</summary>
    public class ImageValueConverter : ValueConverter
    {
        public override Type StorageType => typeof(byte[]);

        public override object ConvertToStorageType(object value)
        {
            if (!(value is Image image)) return null;
            using (var ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        public override object ConvertFromStorageType(object value)
        {
            if (!(value is byte[] bytes) || bytes.Length == 0) return null;
            try { return Image.FromStream(new MemoryStream(bytes)); }
            catch (ArgumentException) { return null; }
        }
    }
}
