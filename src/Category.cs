namespace BrareNix
{
    using System.Drawing;


    /// <summary>
    /// Holds a category name and its color.
    /// </summary>
    public sealed class Category
    {
        private string name;
        private Color color;

        /// <summary>
        /// Only code in this assembly can create a category, and its name and color never change
        /// afterwards.
        /// </summary>
        internal Category(
            string name,
            Color color)
        {
            this.name = name;
            this.color = color;
        }

        /// <summary>
        /// Gets the category name.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        public Color Color
        {
            get { return color; }
        }
    }
}
