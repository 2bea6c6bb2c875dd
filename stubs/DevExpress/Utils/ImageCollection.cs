// Stand-in for DevExpress.Utils: image collection used by HomeBase's designer code.
using System.ComponentModel;

namespace DevExpress.Utils
{
    /// <summary>Serialized image list as stored in resources.</summary>
    public class ImageCollectionStreamer { }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) : this() { container?.Add(this); }

        public ImageCollectionStreamer ImageStream { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
