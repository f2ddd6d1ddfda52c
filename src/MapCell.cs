/*
 * Fills one page of the level map: picks the page's background art, then lays out and styles ten
 * level buttons for that page, except on the final page, which shows only a cloud cover.
 * configureCellData starts the background load and, on ordinary pages, builds the buttons once
 * with InitBtn and then places and styles them with UpBtns and UpBtn. MapController.controller
 * holds the shared state. Every page raises LoadMapCount, and its finished background raises
 * mapLoadEndCount. When the two counts match, closeCloud enables vertical scrolling and plays the
 * cloud opening animations.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Spine.Unity;
using System;

/// <summary>
/// A reused scroll cell. DataIndex selects the page, and each call to configureCellData restyles
/// the cell for that page.
/// </summary>
public class MapCell : ScrollCell {
    public GameObject BtnObj;
    public GameObject MapBtnParObj;

    /// <summary>
    /// Guards InitBtn so the container and its ten buttons are created only once per cell.
    /// </summary>
    private bool initBtn;

    public List<GameObject> Btns=new List<GameObject>();

    /// <summary>
    /// Created as a sibling of this cell rather than a child, which is why UpBtns copies the cell's
    /// localPosition onto it.
    /// </summary>
    public GameObject MapBtnPar;

    public GameObject LastCloud;

    private GameObject levelSelectEffect;
    void Start() {
    }

    public override void configureCellData() {
        string url;
        if (Singleton<DataManager>.Instance.b_isGoolge == true) {
            url = "http://map.game-studio.example/candyday/";
        }
        else {
            url = "http://storage.game-studio.example/candyday/";
        }

        //测试时固定PC2文件夹
        if (DataManager.isLocalDataLeve) {
            url = "http://storage.game-studio.example/candyday/PC2/";
        }
        else {
            url = "http://storage.game-studio.example/candyday/";
        }

        url = "http://map.game-studio.example/candyday/";


        // Each call adds one pending load, and the GetAssetBundleObj coroutine started below adds
        // the matching completion.
        MapController.controller.LoadMapCount++;
        if (this.DataIndex == MapController.controller.mapCount - 1) {
            // Background art cycles through sixteen images. DataIndex 15 gives 16 % 16 = 0, which
            // maps to 16, and DataIndex 16 gives 1, so the art starts again at map1.
            int _mapid = (DataIndex + 1) % 16;
            if (_mapid == 0) _mapid = 16;
            StartCoroutine(GetAssetBundleObj("map" + _mapid, url,true));
            LastCloud.SetActive(true);
            if (MapBtnPar != null) MapBtnPar.SetActive(false);
        }
        else {
            int _mapid = (DataIndex + 1) % 16;
            if (_mapid == 0) _mapid = 16;
            StartCoroutine(GetAssetBundleObj("map" + _mapid, url, true));
            LastCloud.SetActive(false);

            InitBtn();
            MapBtnPar.SetActive(true);
            UpBtns();
        }
    }

    public void InitBtn() {
        if (initBtn) return;
        MapBtnPar = Instantiate(MapBtnParObj);
        MapBtnPar.transform.SetParent(transform.parent,false);
        for (int i=0;i<10;i++) { 
            GameObject btnObj = Instantiate(BtnObj);
            btnObj.transform.SetParent(MapBtnPar.transform,false);
            Btns.Add(btnObj);
        }
        initBtn = true;
    }

    public void UpBtns() {
        MapBtnPar.transform.localPosition = this.transform.localPosition;
        for (int i = 0; i < Btns.Count; i++) {
            Btns[i].SetActive(false);
        }
        // Each page covers ten consecutive levels starting at DataIndex * 10 + 1, so DataIndex 2
        // shows levels 21 to 30 at mapposTmp[21..30].
        int _leveloff = DataIndex * 10 + 1;
        for (int i=0;i<10;i++) {
            Vector2 _pos = MapController.controller.mapposTmp[i + _leveloff];
            UpBtn(_pos, _leveloff + i, i);
        }
    }

    public void UpBtn(Vector2 pos,int level,int _index) {
        Btns[_index].SetActive(true);
        GameObject btn = Btns[_index];
        btn.transform.localPosition = new Vector3(pos.x,pos.y);
        btn.name = level + "";
        int temptype = level;
        int _type = 1;
        // Levels beyond the entries in dDataLevelSelect fall back to type 1. Otherwise the type is
        // parsed from the level's "type" field and used as the sprite index _type - 1.
        if (temptype > Singleton<DataManager>.Instance.dDataLevelSelect.Count) {
            _type = 1;
        }
        else {
            _type = int.Parse(Singleton<DataManager>.Instance.dDataLevelSelect["" + temptype]["type"].ToString());
        }
        Image img = btn.transform.GetComponent<Image>();
        int _star = Singleton<DataManager>.Instance.GetDBKey("DB_LevelStar_" + level, 0);
        {
            MapBtn mb = btn.GetComponent<MapBtn>();
            mb.SetStarLv(_star);
            mb.SetLevel(level);
        }
        // Levels with at least one star use the MapBtnType1 sprites, and unplayed levels use
        // MapBtnType2.
        if (_star > 0)
        {
            if (_type == 8)
            {
                img.sprite = GameController.Instance.MapBtnType1[_type-1];
            }
            else
            {
                img.sprite = GameController.Instance.MapBtnType1[_type-1];
            }
        }
        else {
            if (_type == 8)
            {
                img.sprite = GameController.Instance.MapBtnType2[_type-1];
            }
            else
            {
                img.sprite = GameController.Instance.MapBtnType2[_type-1];
            }
        }

        // The current level is the one after the last passed level. While OpenNewLevel is set it
        // stays on the level just passed, so after passing 34 it is 35, or 34 during the unlock.
        int nowlevel = Singleton<UserManager>.Instance.iNowPassLevelID + 1;
        if (Singleton<UserManager>.Instance.OpenNewLevel)
            nowlevel--;
        if (nowlevel == level) {
            if (_type == 8)
            {
                img.sprite = GameController.Instance.MapBtnType1[_type-1];
            }
            else
            {
                img.sprite = GameController.Instance.MapBtnType1[_type-1];
            }
            btn.GetComponent<Button>().enabled = true;
            // Pages are 1280 units tall, so the page offset is added to y. With DataIndex 3 and
            // pos (100, 200), the marker goes to (460, 4165).
            MapController.controller.PeopleObjIcon.transform.localPosition =new Vector3( pos.x + 360, pos.y + DataIndex * 1280 + 125);
        }

        if (Singleton<UserManager>.Instance.iNowPassLevelID + 1 == level) {
            MapController.controller.NextLevelBtn = btn;
        }

        // Once the last level has been passed there is no next level, so the marker stays on the
        // final level.
        if (Singleton<UserManager>.Instance.iNowPassLevelID == DataManager.iLevelMax && Singleton<UserManager>.Instance.iNowPassLevelID == level)
        {
            MapController.controller.PeopleObjIcon.transform.localPosition = new Vector3(pos.x + 360, pos.y + DataIndex * 1280 + 125);
        }

        if (levelSelectEffect != null && levelSelectEffect.transform.parent == btn.transform) {
            Destroy(levelSelectEffect);
            levelSelectEffect = null;
        }

        if (Singleton<UserManager>.Instance.OpenNewLevel)
        {
            if (Singleton<UserManager>.Instance.iNowPassLevelID == level)
            {
                // During an unlock, the passed level's button and star count are kept on the
                // controller for later use.
                MapController.controller.TempSaveNowPassBtn = btn;
                MapController.controller.TempSaveNowPassStarCount = _star;
            }
        }
        else
        {
            if (Singleton<UserManager>.Instance.iNowPassLevelID + 1 == level)
            {
                GameObject parUI_levelSelectObj = Instantiate(MapController.controller.parUI_levelSelectObj);
                parUI_levelSelectObj.transform.position = new Vector3(0,15,0);
                parUI_levelSelectObj.transform.SetParent(btn.transform, false);
                levelSelectEffect = parUI_levelSelectObj;
            }
        }
    }

    /// <summary>
    /// Waits briefly, loads the texture from Resources under Img/map, and builds a sprite from a
    /// fixed 720 by 1280 region, so the texture must be at least that large. The load that brings
    /// the two counters level triggers closeCloud.
    /// </summary>
    public IEnumerator GetAssetBundleObj(string objName, string path = "", bool isAddCount = true)
    {
        yield return new WaitForSeconds(0.2f);

        Texture2D resultTexture = (Texture2D)Resources.Load("Img/map/" + objName, typeof(Texture2D));
        yield return new WaitForEndOfFrame();
        Sprite sp = Sprite.Create(resultTexture, new Rect(0, 0, 720, 1280), new Vector2(0.5f, 0.5f));
        GetComponent<Image>().sprite = sp;

        MapController.controller.mapLoadEndCount++;

        if (MapController.controller.mapLoadEndCount == MapController.controller.LoadMapCount) {
            StartCoroutine(closeCloud());
        }
    }

    public IEnumerator closeCloud() {
        yield return new WaitForSeconds(0.2f);

        // Checks the counts again after the delay, because another page may have started loading
        // in the meantime and raised LoadMapCount.
        if (MapController.controller.mapLoadEndCount == MapController.controller.LoadMapCount) {
            MapController.controller.scroll.GetComponent<ScrollRect>().vertical = true;
            if (MapController.controller.loadCloudUP.activeInHierarchy)
            {
                SkeletonAnimation anim = MapController.controller.loadCloudUP.transform.GetComponent<SkeletonAnimation>();
                // Both animations are played once without looping, and each cloud object is hidden
                // when its track ends. A cloud that is already inactive is left alone.
                anim.state.SetAnimation(0, "open1", false);
                anim.state.End += delegate (Spine.AnimationState state, int trackIndex) {
                    MapController.controller.loadCloudUP.SetActive(false);

                };
            }
            if (MapController.controller.loadCloudDown.activeInHierarchy)
            {
                SkeletonAnimation anim = MapController.controller.loadCloudDown.transform.GetComponent<SkeletonAnimation>();
                anim.state.SetAnimation(0, "open2", false);
                anim.state.End += delegate (Spine.AnimationState state, int trackIndex) {
                    MapController.controller.loadCloudDown.SetActive(false);
                };
            }
        }
    }

    /// <summary>
    /// Replaces any existing file of the same name, then writes the first length bytes of info.
    /// </summary>
    private void SaveAsset2LocalFile(string _path, string name, byte[] info, int length) {
        System.IO.Stream sw = null;
        System.IO.FileInfo t = new System.IO.FileInfo(_path + "/" + name);
        if (t.Exists) {
            t.Delete();
        }
        sw = t.Create();
        sw.Write(info, 0, length);
        sw.Flush();
        sw.Close();
        sw.Dispose();
    }
}
