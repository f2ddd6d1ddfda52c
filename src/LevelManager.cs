/*
 * Turns one level's JSON text into the shared state the board and UI read: goal lists, move count,
 * level type, star thresholds, gem spawn weights and six board-layer grids. LoadLevelData first
 * resets every per-level field. It then either starts a download coroutine that calls it back with
 * the fetched text, or reads a bundled text asset and parses that. The static helpers split the
 * '#'-separated cell strings stored in those grids into their fields. AddScore adds to a static
 * running total and maps it onto a star tier and a fill fraction for the score bar. Init must run
 * before the first load, because the load clears the lists without checking for null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;
public class LevelManager : Singleton<LevelManager> { 

    public JsonData dJsonData;
    public bool bDIBAN = false;
    public bool isOpenGuide = false;
    /// <summary>
    /// Static, so one running total is shared by every instance; LoadLevelData sets it to zero and
    /// only AddScore raises it.
    /// </summary>
    private static int LevelScore = 0;
    public int ResTime = 300;
    public bool bLose = true;

    public bool bBuySetup = true;
    public int bBuySetupOne = 0;
    public bool bOpenNewLevel = false;

    public bool bPowerFlag = true;
    public bool bPower = true;

    public LevelsType levelTpye = LevelsType.COMMON;
    public bool isSingleRoom = false;

    public int wolfHp = 0;
    public int iStarResult = 0;
    /// <summary>
    /// Stays -1 until a WOLF level loads and reads wolfbout from the JSON.
    /// </summary>
    public int wolfbout = -1;

    /// <summary>
    /// This class only ever sets this to true, at the end of a completed parse; it is never cleared
    /// here.
    /// </summary>
    public static bool isNetLoadOver = false;

    public struct LevelObject
    {
        public string key;
        public int value;
    }
    public struct LevelObjectPeople
    {
        public string key;
        public SpritePeopleType value;
    }
    public struct LevelMoveChangeSkill
    {
        public SkillType key;
        public int value;
    }
    public struct LObject
    {
        public string key;
        public int value;
        public int objtype;
    }
    /// <summary>
    /// These lists are created once in Init and reused; each load clears them and refills them from
    /// the JSON.
    /// </summary>
    public List<LevelObject> ObjTarget = null;
    public List<LevelObjectPeople> ObjTargetPeople = null;
    public List<LevelMoveChangeSkill> RemainMoveChangeSkill = null;
    public List<LevelObject> ObjWolfTarget = null;
    public List<LevelObject> ObjWolfSkill = null;
    /// <summary>
    /// Cumulative score thresholds for one, two and three stars; AddScore assumes they rise from 1
    /// to 3.
    /// </summary>
    public int levelMasteryScore1 = 0;
    public int levelMasteryScore2 = 0;
    public int levelMasteryScore3 = 0;

    public int iConfigMove = 0;
    /// <summary>
    /// Static running move count; each load sets it to the level's configured move count.
    /// </summary>
    public static int iNowMove = 0;
    public int editorlevelType = 0;
    public List<LevelObject> gemSpawnChance = null;
    public List<LevelObject> gemSpawnChanceAll = null;
    public Size GribVisibleSize;

    //--------
    public string LevelName;

    /// <summary>
    /// Each board grid is indexed [row, column] and sized height by width from board.visibleSize;
    /// rows are stored bottom-up relative to the JSON.
    /// </summary>
    public string[,] sub;
    public string[,] top;
    public string[,] obj;
    public string[,] ice;
    public string[,] transfer;
    public string[,] barrier;
    public string[,] GuideObj;

    public bool isPlayTipWinUI = false;
    public int iAllTarget = 0;
    public int iLevelIndex = 0;
    public int iPandaScore = 0;

    /// <summary>
    /// Called twice on the network path: first with bwww false, which resets state and starts the
    /// download, then from LoadAsset with bwww true and the fetched text, which skips the download
    /// branch and parses. The flag is what stops the two calls from looping.
    /// </summary>
    public void LoadLevelData(bool bwww = false, string swwwstr = "")
    {
        bBuySetup = true;
        bBuySetupOne = 0;
        Singleton<DataManager>.Instance.bRateUsUIOpen = false;
        DataManager.NowPanda = false;
        DataManager.isPanda = false;
        if (Guide.action)
        {
            Guide.action.isOpenGuide = false;
        }
        DataManager.iPandaCount = 0;
        isSingleRoom = false;
        levelMasteryScore1 = levelMasteryScore2 = levelMasteryScore3 = 0;
        iStarResult = 0;
        isOpenGuide = false;
        isPlayTipWinUI = false;
        PassLevel.isLevelStart = false;
        PassLevel.isWinFlag = false;
        LevelScore = 0;                                  
        // The level number comes from DataManager's current selection, not from a parameter.
        int iLev = DataManager.iSelectNowLv;
        iNowMove = 0;
        iConfigMove = 0;
        bPowerFlag = true;
        // These Clear calls need the lists built by Init; on a null list they throw.
        gemSpawnChance.Clear();
        gemSpawnChanceAll.Clear();
        ObjTarget.Clear();
        ObjTargetPeople.Clear();
        RemainMoveChangeSkill.Clear();
        ObjWolfTarget.Clear();
        ObjWolfSkill.Clear();
        iLevelIndex = iLev;
        iAllTarget = 0;
        bPower = true;
        iPandaScore = 0;
        // Returns after starting the coroutine, so every later assignment in this method runs only
        // on the second call, when the downloaded text arrives.
        if (DataManager.isLocalDataLeve&&!bwww)
        {
            LoadNetData(iLev);
            return;
        }


        string mapStringdata = "";
        string file = "lv" + iLev;

        // Players who keep losing get an alternate bundled file. For example, level 45 after 4
        // losses loads "lv45_1". This name is used only for Resources loading; the download path
        // requests "lv" plus the level number.
        if (iLev > 40)
        { 
            if (Singleton<DataManager>.Instance.levelLoseCount > 3 || Singleton<DataManager>.Instance.lastLoginTime > 2)
            {
                file += "_1";
            }
        }

        if (bwww)
        {
            mapStringdata = swwwstr;
        }
        else
        {
            TextAsset txt = (TextAsset)Resources.Load("Data/level/" + file, typeof(TextAsset));
            mapStringdata = txt.ToString();
        }

        // Every required key read below is cast directly, so a missing or mistyped field throws
        // and ends the load partway through.
        dJsonData = JsonMapper.ToObject(mapStringdata);
        LevelName = dJsonData["name"].ToString();


        // isOpenGuide is optional; any failure reading it is swallowed and leaves the flag false.
        try
        {

            if (dJsonData["isOpenGuide"] != null && dJsonData["isOpenGuide"].ToString() == "1")
            {
                isOpenGuide = true;
            }
        }catch (System.Exception e){ }



        bLose = true;

        iConfigMove = (int)dJsonData["Objective"]["imove"];
        iNowMove = iConfigMove;
        bDIBAN = false;
        // Type 2 maps to TIGER, 3 to WOLF, and 4 to COMMON with bDIBAN set; any other value is
        // plain COMMON.
        int iType = (int)dJsonData["Objective"]["levelTpye"];
        if (iType == 2)
        {
            levelTpye = LevelsType.TIGER;
        }
        else if (iType == 3)
        {
            levelTpye = LevelsType.WOLF;
        }
        else if (iType == 4)
        {
            levelTpye = LevelsType.COMMON;
            bDIBAN = true;
        }
        else
        {
            levelTpye = LevelsType.COMMON;
        }

        JsonData tempParent = null;

        // Wolf levels read wolfHp, wolfbout and two key-to-count objects, wolfskill and
        // wolftarget, in JSON key order.
        if (levelTpye == LevelsType.WOLF)
        {
            wolfHp = (int)dJsonData["Objective"]["wolfHp"];
            wolfbout = (int)dJsonData["Objective"]["wolfbout"];
            tempParent = dJsonData["Objective"]["wolfskill"];

            for (int i = 0; i < tempParent.Keys.Count; i++)
            {
                string temp = tempParent.Keys.ToArray()[i];
                LevelObject mLevelObject;
                mLevelObject.key = temp;
                mLevelObject.value = (int)tempParent[temp];
                ObjWolfSkill.Add(mLevelObject);
            }

            tempParent = dJsonData["Objective"]["wolftarget"];
            for (int i = 0; i < tempParent.Keys.Count; i++)
            {
                string temp = tempParent.Keys.ToArray()[i];
                LevelObject mLevelObject;
                mLevelObject.key = temp;
                mLevelObject.value = (int)tempParent[temp];
                ObjWolfTarget.Add(mLevelObject);
            }
        }

        if (levelTpye == LevelsType.COMMON || levelTpye == LevelsType.TIGER)
        {
            // "target" is an array of objects, and every key-value pair in every object counts as
            // one goal. For example, [{"A":10},{"B":5,"C":3}] gives three entries and iAllTarget
            // 3.
            tempParent = dJsonData["Objective"]["target"];
            for (int i = 0; i < tempParent.Count; i++)
            {
                for (int j = 0; j < tempParent[i].Keys.Count; j++)
                {   
                    string temp = tempParent[i].Keys.ToArray()[j];
                    LevelObject mLevelObject;
                    mLevelObject.key = temp;
                    mLevelObject.value = (int)tempParent[i][temp];
                    ObjTarget.Add(mLevelObject);
                    iAllTarget++;
                }
            }

            // isSingleRoom is set only when exactly one goal pair exists across all target
            // objects.
            if(iAllTarget == 1)
            {
                isSingleRoom = true;
            }
        }

        if (levelTpye == LevelsType.COMMON)
        {
            // Maps each key to an animal type by its string value. Any value not listed falls back
            // to cow, the same as GetPeopleType.
            tempParent = dJsonData["Objective"]["targetPeople"];
            for (int i = 0; i < tempParent.Keys.Count; i++)
            {
                string temp = tempParent.Keys.ToArray()[i];
                LevelObjectPeople mLevelObjectPeople;
                mLevelObjectPeople.key = temp;

                if (tempParent[temp].ToString() == "cow")
                {
                    mLevelObjectPeople.value = SpritePeopleType.cow;
                }
                else if (tempParent[temp].ToString() == "dog")
                {
                    mLevelObjectPeople.value = SpritePeopleType.dog;
                }
                else if (tempParent[temp].ToString() == "elephant")
                {
                    mLevelObjectPeople.value = SpritePeopleType.elephant;
                }
                else if (tempParent[temp].ToString() == "leopard")
                {
                    mLevelObjectPeople.value = SpritePeopleType.leopard;
                }
                else if (tempParent[temp].ToString() == "penguin")
                {
                    mLevelObjectPeople.value = SpritePeopleType.penguin;
                }
                else if (tempParent[temp].ToString() == "crocodile")
                {
                    mLevelObjectPeople.value = SpritePeopleType.crocodile;
                }
                else if (tempParent[temp].ToString() == "eagle")
                {
                    mLevelObjectPeople.value = SpritePeopleType.eagle;
                }
                else if (tempParent[temp].ToString() == "hippo")
                {
                    mLevelObjectPeople.value = SpritePeopleType.hippo;
                }
                else if (tempParent[temp].ToString() == "owl")
                {
                    mLevelObjectPeople.value = SpritePeopleType.owl;
                }
                else if (tempParent[temp].ToString() == "sloth")
                {
                    mLevelObjectPeople.value = SpritePeopleType.sloth;
                }
                else
                {

                    mLevelObjectPeople.value = SpritePeopleType.cow;
                }
                ObjTargetPeople.Add(mLevelObjectPeople);
            }
        }


        // RemainMoveChangeSkill is optional. If reading it fails, the exception is swallowed and
        // the list keeps whatever entries were added before the failure, possibly none.
        try
        {
            tempParent = dJsonData["Objective"]["RemainMoveChangeSkill"];
            for (int i = 0; i < tempParent.Keys.Count; i++)
            {
                string temp = tempParent.Keys.ToArray()[i];
                LevelMoveChangeSkill mLevelObject;
                mLevelObject.value = (int)tempParent[temp];

                // Only V_SKILL and H_SKILL are matched by name; every other key, including unknown
                // ones, becomes C_5_SKILL.
                if (temp == "V_SKILL")
                {
                    mLevelObject.key = SkillType.V_SKILL;
                }
                else if (temp == "H_SKILL")
                {
                    mLevelObject.key = SkillType.H_SKILL;
                }
                else if (temp == "C_5_SKILL")
                {
                    mLevelObject.key = SkillType.C_5_SKILL;
                }
                else
                {

                    mLevelObject.key = SkillType.C_5_SKILL;
                }
                RemainMoveChangeSkill.Add(mLevelObject);
            }

            if (FireBase.Action && FaceBookApi.Action.bLoginState())
            {
            }
        }
        catch (System.Exception e)
        {

        }

        levelMasteryScore1 = (int)dJsonData["levelMasteryScore1"];
        levelMasteryScore2 = (int)dJsonData["levelMasteryScore2"];
        levelMasteryScore3 = (int)dJsonData["levelMasteryScore3"];
        // A missing or non-integer iPandaScore falls back to 50000.
        try
        {
            iPandaScore = (int)dJsonData["iPandaScore"];
        }
        catch (System.Exception e)
        {
            iPandaScore = 50000;
        }
        

        tempParent = dJsonData["gemSpawnChance"];
        for (int i = 0; i < tempParent.Keys.Count; i++)
        {
            string temp = tempParent.Keys.ToArray()[i];

            LevelObject mLevelObject;
            mLevelObject.key = temp;
            mLevelObject.value = (int)tempParent[temp];
            gemSpawnChance.Add(mLevelObject);
        }

        // Difficulty easing for levels above 40. Only the first spawn entry whose game-object type
        // is 6 or less gets the bonus: +4 after more than 7 losses, otherwise +2 after more than 5
        // losses or lastLoginTime above 2. For example, {A:10, B:10} with A of type 1 becomes
        // {A:14, B:10} after 8 losses.
        if (iLev > 40)
        {
            if (Singleton<DataManager>.Instance.levelLoseCount > 7)
            {
                bool isGet = false;
                for (int i = 0; i < gemSpawnChance.Count; i++)
                {
                    // LevelObject is a struct, so mtemp is a copy; writing it back into the list
                    // is what makes the change stick.
                    LevelObject mtemp = gemSpawnChance[i];

                    if (int.Parse(Singleton<DataManager>.Instance.dDataGameObj[mtemp.key]["type"]) <= 6)
                    {
                        if (isGet == false)
                        {
                            isGet = true;
                            mtemp.value += 4;
                            gemSpawnChance[i] = mtemp;
                        }
                    }
                }
            }
            else if (Singleton<DataManager>.Instance.levelLoseCount > 5 || Singleton<DataManager>.Instance.lastLoginTime > 2)
            {
                bool isGet = false;
                for (int i = 0; i < gemSpawnChance.Count; i++)
                {
                    LevelObject mtemp = gemSpawnChance[i];

                    if (int.Parse(Singleton<DataManager>.Instance.dDataGameObj[mtemp.key]["type"]) <= 6)
                    {
                        if (isGet == false)
                        {
                            isGet = true;
                            mtemp.value += 2;
                            gemSpawnChance[i] = mtemp;
                        }
                    }
                }
            }
        }

        // Six fixed keys, each with weight 1, fill gemSpawnChanceAll no matter what the level JSON
        // says.
        string gemSpawnAllChance = "A,B,C,D,E,F";//目前先写死

        string[] temptempstr = gemSpawnAllChance.Split(',');

        for (int i = 0; i < temptempstr.Length; i++)
        {
            string temp = temptempstr[i];
            LevelObject mLevelObject;
            mLevelObject.key = temp;
            mLevelObject.value = 1;
            gemSpawnChanceAll.Add(mLevelObject);
        }

        //board
        GribVisibleSize.width = (int)dJsonData["board"]["visibleSize"]["width"];
        GribVisibleSize.height = (int)dJsonData["board"]["visibleSize"]["height"];

        sub = new string[GribVisibleSize.height, GribVisibleSize.width];
        top = new string[GribVisibleSize.height, GribVisibleSize.width];
        obj = new string[GribVisibleSize.height, GribVisibleSize.width];
        ice = new string[GribVisibleSize.height, GribVisibleSize.width];
        barrier = new string[GribVisibleSize.height, GribVisibleSize.width];
        transfer = new string[GribVisibleSize.height, GribVisibleSize.width];

        for (int y = 0; y < GribVisibleSize.height; y++)
        {
            for (int x = 0; x < GribVisibleSize.width; x++)
            {
                // JSON row y goes to row height - y - 1, flipping the board vertically. With
                // height 9, JSON row 0 lands in row 8 and JSON row 8 in row 0.
                sub[GribVisibleSize.height - y - 1, x] = dJsonData["board"]["sub"][y][x].ToString();
                top[GribVisibleSize.height - y - 1, x] = dJsonData["board"]["top"][y][x].ToString();
                obj[GribVisibleSize.height - y - 1, x] = dJsonData["board"]["obj"][y][x].ToString();
                ice[GribVisibleSize.height - y - 1, x] = dJsonData["board"]["ice"][y][x].ToString();
                transfer[GribVisibleSize.height - y - 1, x] = dJsonData["board"]["transfer"][y][x].ToString();
                barrier[GribVisibleSize.height - y - 1, x] = dJsonData["board"]["barrier"][y][x].ToString();

            }
        }
        // Reached only after a full parse, so on the network path delPower(1) runs once per level,
        // not once per call.
        isNetLoadOver = true;
        Singleton<DataManager>.Instance.bLoseTip = false;
        Singleton<UserManager>.Instance.delPower(1);
    }

    /// <summary>
    /// Same name-to-type mapping as the targetPeople parsing; unknown names return cow.
    /// </summary>
    public SpritePeopleType GetPeopleType( string sName)
    {
        if (sName == "cow")
        {
            return SpritePeopleType.cow;
        }
        else if (sName == "dog")
        {
            return SpritePeopleType.dog;
        }
        else if (sName == "elephant")
        {
            return SpritePeopleType.elephant;
        }
        else if (sName == "leopard")
        {
            return SpritePeopleType.leopard;
        }
        else if (sName == "penguin")
        {
            return SpritePeopleType.penguin;
        }
        else if (sName == "crocodile")
        {
            return SpritePeopleType.crocodile;
        }
        else if (sName == "eagle")
        {
            return SpritePeopleType.eagle;
        }
        else if (sName == "hippo")
        {
            return SpritePeopleType.hippo;
        }
        else if (sName == "owl")
        {
            return SpritePeopleType.owl;
        }
        else if (sName == "sloth")
        {
            return SpritePeopleType.sloth;
        }

        return SpritePeopleType.cow;
    }
    public void LoadNetData(int iLev)
    {
        // The coroutine runs on CoroutineController's instance, and this method returns before the
        // download finishes.
        DDOLSingleton<CoroutineController>.Instance.StartCoroutine(LoadAsset("lv" + iLev));
    }
    /// <summary>
    /// Waits for the request, then for the end of a frame, and on success passes the response text to
    /// LoadLevelData with bwww true so it is parsed instead of downloaded again.
    /// </summary>
    IEnumerator LoadAsset(string name)//WWW
    {
        string mapStringdata = "";
        // The URL is Net_Address + "/Data/level/" + name + ".txt", where name is "lv" plus the
        // level number.
        string url = DataManager.Net_Address + "/Data/level/" + name + ".txt";
        using (WWW w = new WWW(url))
        {
            yield return w;
            yield return new WaitForEndOfFrame();
            if (!string.IsNullOrEmpty(w.error) || string.IsNullOrEmpty(w.text))
            {
                Debug.LogWarning("Level download failed: " + url + " " + w.error);
                yield break;
            }
            mapStringdata = w.text;
        }
        Debug.Log(mapStringdata+ "dbg1111111");
        LoadLevelData(true, mapStringdata);
    }
    /// <summary>
    /// Builds all seven lists together, using gemSpawnChance as the sentinel; once that list
    /// exists, a later call leaves all of them in place.
    /// </summary>
    public override void Init()
    {
        if (gemSpawnChance == null)
        {
            gemSpawnChanceAll = new List<LevelObject>();
            gemSpawnChance = new List<LevelObject>();
            ObjTarget = new List<LevelObject>();
            ObjTargetPeople = new List<LevelObjectPeople>();
            RemainMoveChangeSkill = new List<LevelMoveChangeSkill>();
            ObjWolfTarget = new List<LevelObject>();
            ObjWolfSkill = new List<LevelObject>();
        }
    }

    /// <summary>
    /// Cell strings are '#'-separated fields, and each getter returns one field by position. For
    /// "a#b#c", index 0 gives "a" and index 2 gives "c". A string with too few fields throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static string GetTopKeyByID(string str)
    {
        return str.Split(new char[] { '#' })[0].ToString();
    }
    public static string GetTopIndexByID(string str)
    {
        return str.Split(new char[] { '#' })[1].ToString();
    }
    public static string GetTopTransferByID(string str)
    {

        return str.Split(new char[] { '#' })[2].ToString();
    }

    public static string GetObjKeyByID(string str)
    {
        return str.Split(new char[] { '#' })[0].ToString();
    }
    /// <summary>
    /// Field 1 of an obj cell is also what GetObjActionByID returns, and field 2 is what
    /// GetObjColorByID returns; the getters read the same positions under different names.
    /// </summary>
    public static string GetObjCreateSkillByID(string str)
    {
        return str.Split(new char[] { '#' })[1].ToString();
    }

    public static string GetObjPicByID(string str)
    {
        return str.Split(new char[] { '#' })[2].ToString();
    }
    public static string GetObjCreateCandy(string str)
    {
        return str.Split(new char[] { '#' })[3].ToString();
    }

    /// <summary>
    /// Compares the integer against each enum member's numeric value; any number matching none of
    /// the five returns NONE.
    /// </summary>
    public static CreateSkillType GetCreateSkillTypeForID(int KeyID)
    {
        if (KeyID == (int)CreateSkillType.H_SKILL)
        {
            return CreateSkillType.H_SKILL;
        }
        if (KeyID == (int)CreateSkillType.V_SKILL)
        {
            return CreateSkillType.V_SKILL;
        }
        if (KeyID == (int)CreateSkillType.L_SKILL)
        {
            return CreateSkillType.L_SKILL;
        }
        if (KeyID == (int)CreateSkillType.T_SKILL)
        {
            return CreateSkillType.T_SKILL;
        }
        if (KeyID == (int)CreateSkillType.C_SKILL)
        {
            return CreateSkillType.C_SKILL;
        }
        return CreateSkillType.NONE;
    }

    public static string GetObjActionByID(string str)
    {
        return str.Split(new char[] { '#' })[1].ToString();
    }
    public static string GetObjColorByID(string str)
    {
        return str.Split(new char[] { '#' })[2].ToString();
    }
    public static string GetObjSkillByID(string str)
    {
        return str.Split(new char[] { '#' })[3].ToString();
    }
    public static string GetSubKeyByID(string str)
    {
        return str.Split(new char[] { '#' })[0].ToString();
    }
    public static string GetSubColorByID(string str)
    {
        return str.Split(new char[] { '#' })[1].ToString();
    }
    public static string GetSubOriginByID(string str)
    {
        return str.Split(new char[] { '#' })[2].ToString();
    }

    public static string GetIceKeyByID(string str)
    {
        return str.Split(new char[] { '#' })[0].ToString();
    }
    public static string GetIceTpyeByID(string str)
    {
        return str.Split(new char[] { '#' })[1].ToString();
    }
    /// <summary>
    /// Column count (width) and row count (height) of the visible board; the grids are allocated as
    /// [height, width].
    /// </summary>
    public struct Size
    {
        public int width;
        public int height;
    }
    /// <summary>
    /// 计算分级星星的分段式
    /// </summary>
    public void AddScore(int iScore)
    {
        float endValue = 0;
        // The tier is the highest threshold the total strictly exceeds, and endValue is the
        // fraction of the way to the next threshold. With thresholds 1000, 2000 and 3000, a total
        // of 1500 gives tier 1 and (1500-1000)/(2000-1000) = 0.5. A total of exactly 1000 stays at
        // tier 0 with a fraction of 1.0.
        LevelScore += iScore;
        int temp = 0;
        if (LevelScore > levelMasteryScore3)
        {
            temp = 3;
            // Above the third threshold there is no next tier, so the fraction is reported as 0.
            endValue = 0;
        }
        else if (LevelScore > levelMasteryScore2)
        {
            temp = 2;
            endValue = ((float)(LevelScore - levelMasteryScore2)) / ((float)(levelMasteryScore3 - levelMasteryScore2));
        }
        else if (LevelScore > levelMasteryScore1)
        {
            temp = 1;
            endValue =((float)(LevelScore - levelMasteryScore1)) / ((float)(levelMasteryScore2 - levelMasteryScore1));
        }
        else
        {
            temp = 0;
            endValue = ((float)LevelScore) / ((float)levelMasteryScore1);
        }
        // iStarResult always holds the tier from the latest AddScore call, and the same tier and
        // fraction are sent to the score bar.
        iStarResult = temp;
        GamePanelUI.action.UpdateScoreprogressUI(temp, endValue);
    }
    public void refreshStar()
    {
    }

    /// <summary>
    /// Returns the static total, which is shared by every instance and reset at each load.
    /// </summary>
    public int GetScore()
    {
        return LevelScore;
    }


}
