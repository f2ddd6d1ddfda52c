/*
 * How textures map onto text: per character, line, paragraph, or by matching aspect.
 */
namespace TMPro
{
    public enum TextureMappingOptions { Character, Line, Paragraph, MatchAspect }
}
