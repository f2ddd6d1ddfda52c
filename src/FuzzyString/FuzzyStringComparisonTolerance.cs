namespace FuzzyString
{
    /// <summary>
    /// How strings should be compared.
    /// </summary>
    public enum FuzzyStringComparisonTolerance
    {
        /// <summary>
        /// Only slight differences between strings are allowed.
        /// </summary>
        Strong,
        /// <summary>
        /// Moderate differences between strings are allowed.
        /// </summary>
        Normal,
        /// <summary>
        /// Large differences between strings are allowed.
        /// </summary>
        Weak,
        /// <summary>
        /// Custom tolarances are being specified via the ManualRating.
        /// </summary>
        Manual
    }
}
