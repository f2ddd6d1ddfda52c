namespace FuzzyString
{
    /// <summary>
    /// An enumeration indicating how strings should be compared.
    /// </summary>
    public enum FuzzyStringComparisonOptions
    {
        /// <summary>
        /// Use the Hamming distance between strings. The Hamming distance is a way to compare two fixed-length strings by counting
        /// the number of letters that are different between the two strings. For example, "Determine" and "Determined" are one character
        /// different, giving is a Hamming distance
        /// of one. More information is available on Wikipedia https://en.wikipedia.org/wiki/Hamming_distance.
        /// </summary>
        UseHammingDistance,
        /// <summary>
        /// Use the Jaccard distance when comparing strings. The Jaccard distance measures the ratio of the number of shared characters between
        /// two strings and the sum of the length of the two strings. More information is available on Wikipedia https://en.wikipedia.org/wiki/Jaccard_index.
        /// </summary>
        UseJaccardDistance, 
        /// <summary>
        /// Use the Jaro distance comparison. The Jaro distance is like the Levenshtein distance in that it counts the number of required operations
        /// to transform one string into the other. More information is available on Wikipedia https://en.wikipedia.org/wiki/Jaro–Winkler_distance.
        /// </summary>
        UseJaroDistance, 
        /// <summary>
        /// Use the Jaro-Winkler distance comparison. The Jaro-Winkler distance is a modification of the Jaro distance, which takes into account how groups of characters are
        /// transferred to form the second string. More information is available on Wikipedia https://en.wikipedia.org/wiki/Jaro–Winkler_distance.
        /// </summary>
        UseJaroWinklerDistance,
        /// <summary>
        /// Use the Levenshtein distance. The Levenshtein distance counts the number of changes that need to be made to change one string into another based on a
        /// four types of operations: Adding a character, removing a character, or replacing a character with a different character. More information is
        /// available on Wikipedia https://en.wikipedia.org/wiki/Levenshtein_distance and https://www.wikipedia.com/en/Wagner%E2%80%93Fischer_algorithm.
        /// </summary>
        UseLevenshteinDistance,
        /// <summary>
        /// Use the Longest Common Subsequence comparison. The Longest Common Subsequence measures the ratio of the number of characters in the longest string sequence that is
        /// common to both strings to the length of the longer string. A string subsequence doesn't 
        /// need to be contiguous, so "which" is a subsequence of "whisker" even though there are vowels in between the characters. More information is
        /// available on Wikipedia https://en.wikipedia.org/wiki/Longest_common_subsequence_problem.
        /// </summary>
        UseLongestCommonSubsequence,
        /// <summary>
        /// Use the Longest Common Substring comparison. The Longest Common Substring measures the ratio of the number of characters in the longest series of characters that are
        /// common to both strings to the length of the longer string. A string subsequence needs to be contiguous. More information is available on Wikipedia
        /// https://en.wikipedia.org/wiki/Longest_common_substring_problem.
        /// </summary>
        UseLongestCommonSubstring,
        /// <summary>
        /// Use the normalized Levenshtein distance. The normalized Levenshtein distance is the Levenshtein distance capped by the maximum length string. The actual units
        /// are expressed by dividing the number of operatinos by the maximum string length. More information is
        /// available on Wikipedia https://en.wikipedia.org/wiki/Levenshtein_distance and https://www.wikipedia.com/en/Wagner%E2%80%93Fischer_algorithm.
        /// </summary>
        UseNormalizedLevenshteinDistance,
        /// <summary>
        /// Use the overlap coefficient comparison. K/min(|x|, |y|). More information is
        /// available on Wikipedia https://en.wikipedia.org/wiki/Overlap_coefficient.
        /// </summary>
        UseOverlapCoefficient,
        /// <summary>
        /// Use the Ratcliff/Obershelp score. 2.0*|M|/|T| where |M| is the number of matching characters and |T| is the number
        /// of characters in both strings added together. More information is
        /// available on Wikipedia https://en.wikipedia.org/wiki/Gestalt_Pattern_Matching.
        /// </summary>
        UseRatcliffObershelpSimilarity,
        /// <summary>
        /// Use the sorensen-dice distance or similarity comparison. 2 * N/(|X|+|Y|). More information is
        /// available on Wikipedia https://en.wikipedia.org/wiki/S%C3%B8rensen–Dice_coefficient.
        /// </summary>
        UseSorensenDiceDistance,
        /// <summary>
        /// Use the Tanimoto coefficient distance or similarity comparison. More information is available on
        /// Wikipedia https://en.wikipedia.org/wiki/Jaccard_index.
        /// </summary>
        UseTanimotoCoefficient,
        /// <summary>
        /// Perform a case-sensitive comparison between two strings.
        /// </summary>
        CaseSensitive
    } 
}
