namespace TelvaNor.Properties
{
    internal class Resources
    {
        /// <summary>
        /// The picture shown for an unknown data format is not part of the sources; a blank
        /// placeholder stands in its place.
        /// </summary>
        internal static System.Drawing.Bitmap RealPicture
        {
            get
            {
                return new System.Drawing.Bitmap(1, 1);
            }
        }
    }
}
