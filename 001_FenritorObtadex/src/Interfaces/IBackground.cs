namespace Fenritor.Obtadex.Interfaces
{
    public interface IBackground
    {
        /// <summary>
        /// Sets or gets the name of the image of background
        /// </summary>
        string FileName { get; set; }

        /// <summary>
        /// Activates or not the background
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Defines if the background is resized to the label size
        /// </summary>
        bool Stretched { get; set; }

        /// <summary>
        /// Defines if the background is printed or not
        /// </summary>
        bool Printed { get; set; }

        /// <summary>
        /// Defines if the background image is linked or not
        /// </summary>
        bool Linked { get; set; }

        /// <summary>
        /// Sets or returns the rotation of background
        /// </summary>
        int Rotation { get; set; }

        /// <summary>
        /// Defines the alignment of the background
        /// </summary>
        BackgroundAlignment Alignment { get; set; }

        bool LoadFromStream(object stream);
    }
}
