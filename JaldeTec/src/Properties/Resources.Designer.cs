namespace JaldeTec.Properties {
    
    
    /// <summary>
    /// Images used by the library's forms. The original art is not in the tree, so each image is a
    /// blank placeholder of the usual toolbar size, made once in code.
    /// </summary>
    internal class Resources {
        
        private static global::System.Drawing.Bitmap s_Modify;
        
        internal Resources() {
        }
        
        /// <summary>
        /// Image of the edit-tags button (blank placeholder).
        /// </summary>
        internal static global::System.Drawing.Bitmap Modify {
            get {
                if (s_Modify == null) {
                    s_Modify = blankImage();
                }
                return s_Modify;
            }
        }
        
        /// <summary>
        /// A fully transparent 16 x 16 image.
        /// </summary>
        private static global::System.Drawing.Bitmap blankImage() {
            global::System.Drawing.Bitmap bmp = new global::System.Drawing.Bitmap(16, 16, global::System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (global::System.Drawing.Graphics g = global::System.Drawing.Graphics.FromImage(bmp)) {
                g.Clear(global::System.Drawing.Color.Transparent);
            }
            return bmp;
        }
    }
}
