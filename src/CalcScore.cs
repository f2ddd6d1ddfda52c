/// <summary>
/// Turns clear events into fixed score additions on LevelManager and works out combo bonuses.
/// GameLogic resets the static _iCombo to 1 at the start of each accepted swap.
/// </summary>
public class CalcScore : Singleton<CalcScore>
{

    public int iCandyBase = 20;
    public int iCandyCombo = 20;
    public int iSkillKillCandy = 200;
    public int iCreateSkill = 500;
    public int iSurplusMoveNumber = 3000;
    /// <summary>
    /// 描繪的時候要確認狀態
    /// </summary>
    public static int _iCombo = 0;


    /// <summary>
    /// 計算一個一般的硬幣消除
    /// </summary>
    public void KillOneCandy()
    {
        Singleton<LevelManager>._Instance.AddScore(iCandyBase);
    }

    /// <summary>
    /// 計算連擊 硬幣消除
    /// </summary>
    public void KillCandyCombo(int iCombo)
    {
        // Combo 3 adds 20 + 2 × 20 = 60, and combo 1 adds the base 20.
        Singleton<LevelManager>._Instance.AddScore(iCandyBase + (iCombo - 1) * iCandyCombo);
    }
    /// <summary>
    /// 獲得combo分數
    /// </summary>
    /// <param name="_iCandyBase"></param>
    /// <returns></returns>
    public int GetComboScore(int _iCandyBase)
    {
        // Steps by a fixed 60 per combo level: with base 20 and _iCombo 3, the result is 20 + 2 ×
        // 60 = 140.
        return _iCandyBase + (_iCombo - 1) * 60;
    }

    /// <summary>
    /// 計算技能獎勵
    /// </summary>
    public void SkillKillOneCandy()
    {
        Singleton<LevelManager>._Instance.AddScore(iSkillKillCandy);
    }

    /// <summary>
    /// 計算食用技能獎勵
    /// </summary>
    public void CreateSkill()
    {
        Singleton<LevelManager>.Instance.AddScore(iCreateSkill);
    }

    /// <summary>
    /// 計算剩下移動步數獎勵
    /// </summary>
    public void SurplusMoveNumber(int iMove)
    {
        // Adds iSurplusMoveNumber once per call, whatever iMove is.
        Singleton<LevelManager>._Instance.AddScore(iSurplusMoveNumber);
    }


}
