/// <summary>
/// Placed skill kinds plus play1 to play3, with NONE as zero.
/// </summary>
public enum Put_SkillType
{
    NONE,
    skill_spoon,
    skill_dropper,
    skill_brush,
    skill_xipai,
    skill_cream,
    play1,
    play2,
    play3,
    none = NONE,
}
