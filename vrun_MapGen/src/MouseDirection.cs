namespace VRUN
{
    /// <summary>
    /// Quick enumerator for handling the possible mouse directions
    /// </summary>
    public enum MouseDirection
    {
        /// <summary>
        /// Value 0, so an unassigned MouseDirection reads as LEFT, not NONE.
        /// </summary>
        LEFT,
        RIGHT,
        UP,
        DOWN,
        NONE
    }
}
