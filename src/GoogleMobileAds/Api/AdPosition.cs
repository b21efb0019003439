namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies ad position on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positions ad at the top and horizontally centered within the parent
        /// view.
        /// </summary>
        Top,

        /// <summary>
        /// Positions ad at the bottom and horizontally centered within the
        /// parent view.
        /// </summary>
        Bottom,

        /// <summary>
        /// Positions ad at the top left of the parent view.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Positions ad at the top right of the parent view.
        /// </summary>
        TopRight,

        /// <summary>
        /// Positions ad at the bottom left of the parent view.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Positions ad at the bottom right of the parent view.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Positions ad at the center of the screen (horizontally and
        /// vertically) within the parent view.
        /// </summary>
        Center
    }
}
