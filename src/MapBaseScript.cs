/*
 * Each instance is one page of the level map: it builds the level and reward buttons whose
 * configured mapid matches its page, loads its background sprite from an asset bundle, and runs a
 * cloud overlay with two pandas over the page. SetMapBg (or UpBG) picks the bundle and starts
 * GetAssetBundleObj. That coroutine reads a cached file from savepath or downloads it, writes
 * downloads to savepath, assigns the sprite, then opens or shows clouds on neighbouring pages in
 * LevelMapUI.action.LMapBaseScript. Vertical scrolling of the map's ScrollRect is locked when
 * loading starts and unlocked after a load error or when CloseCloud runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;
using Spine;
using Spine.Unity;
using DG.Tweening;

public class MapBaseScript : MonoBehaviour
{
	public GameObject BtnObj;
	public GameObject RewardBtnObj;
	public GameObject cloud;
	public GameObject   panda1;
	public GameObject   panda2;
	public GameObject MapEndText;
	public bool isPC;
	public string PathURL;
	/// <summary>
	/// Map page number passed to InitBtn; InitBtnForPos records it against each button id it
	/// registers.
	/// </summary>
	private int iMapIndex;
	private int iBtnCount;
    /// <summary>
    /// Background id set by SetMapBg; UpBG reuses it, and GetAssetBundleObj and ShowCloud read it
    /// to find neighbouring pages and the first and last pages.
    /// </summary>
    int index;
    GameObject mapScroll;
    /// <summary>
    /// Set only by UpBG; 1 or 2 selects which neighbours GetAssetBundleObj updates and which cloud
    /// opening animation CloseCloud plays.
    /// </summary>
    public int mType;
    /// <summary>
    /// Guards GetAssetBundleObj so one instance runs one load at a time; it is cleared only after a
    /// failed request, so after a success later calls on this instance return at once.
    /// </summary>
    bool isLoad = false;
	 AssetBundle LocalManifestAssetBundle;
	// Use this for initialization

	void Start ()
	{

	}

	/// <summary>
	/// Makes sure this page adds to LevelMapUI.action.mapLoadCount at most once, however often
	/// SetMapBg runs.
	/// </summary>
	bool isadd = true;

	/// <summary>
	///  初始化 地图上的按钮
	/// </summary>
	/// <param name="iIndex">I index.</param>
	/// <param name="bUpdate">If set to <c>true</c> b update.</param>
	public void InitBtn (int iIndex, bool bUpdate = false)
	{
		// Stored before the loops because InitBtnForPos reads it when registering each button.
		iMapIndex = iIndex;
		if (iIndex == DataManager.iMapSize) {
			MapEndText.SetActive (true);
		} else {
			MapEndText.SetActive (false);
		}
		// Every configured level from 1 to iLevelMax is checked, and only those whose mapid equals
		// this page get a button at their entry in mapposTmp.
		for (int i = 1; i <= DataManager.iLevelMax; i++) {
			int iMapID = int.Parse (Singleton<DataManager>.Instance.dDataMapBtnConf [i.ToString ()] ["mapid"]);
			if (iMapID == iIndex) {
				Vector2 pos = LevelMapUI.action.mapposTmp [i];
				InitBtnForPos (pos, i, bUpdate);
			}
		}
		// Reward buttons are made in a second pass so they are added after every level button and,
		// as later siblings, draw above them.
		for (int i = 1; i <= DataManager.iLevelMax; i++) {
			int iMapID = int.Parse (Singleton<DataManager>.Instance.dDataMapBtnConf [i.ToString ()] ["mapid"]);
			if (iMapID == iIndex) {
				Vector2 pos = LevelMapUI.action.mapposTmp [i];
				InitBtnReward (pos, i, bUpdate);
			}
		}
	}
    /// <summary>
	///  加载地图
	/// </summary>
    public void UpBG(GameObject _mapScroll ,int _type)
    {
        mType=_type;
        mapScroll = _mapScroll;
        if (
                Application.platform == RuntimePlatform.WindowsPlayer
                 ||
            Application.platform == RuntimePlatform.WindowsEditor)
        {
            Debug.Log("   UpBG  " + index );
        }
        else
        {
            Debug.Log("   UpBG  " + index );
        }
       
        // Type 2 skips the window check in SetMapBg; index is the id left by an earlier SetMapBg,
        // or 0 if none ran.
        SetMapBg(_mapScroll, index, 2);
    }
    public void SetMapBg (GameObject _mapScroll ,int iIndexMapBgId, int type = 1)
	{
     
        // A page whose Image already has a sprite counts as loaded and nothing else happens, not
        // even the scroll lock.
        if (this.GetComponent<Image> ().sprite != null) {
			return;
		}
        mapScroll = _mapScroll;
        if (mapScroll)
        {
            // Scrolling stays locked until a load error or CloseCloud sets vertical back to true.
            mapScroll.GetComponent<ScrollRect>().vertical = false;
        }
        index = iIndexMapBgId;


		// Map of the last passed level, or 1 when no level has been passed yet.
		int mlevel = 1;	
		if(Singleton<UserManager>.Instance.iNowPassLevelID !=0 ){
			mlevel= int.Parse (Singleton<DataManager>.Instance.dDataMapBtnConf [Singleton<UserManager>.Instance.iNowPassLevelID.ToString ()] ["mapid"]);
		}

			if (!isPC) {
			PathURL = "http://map.example/candyday/";
			} else {
			PathURL = "http://map.example/candyday/PC2/";
			}
			PathURL = "http://cdn.example/candyday/";

		if (type == 1) {
		
			// Type 1 loads only pages from one before to two after that map; for mlevel 5 that is
			// pages 4 to 7, and other pages keep no sprite.
			if (iIndexMapBgId >= mlevel - 1 && iIndexMapBgId <= mlevel + 2) {
			if (isadd) {
				isadd = false;
				LevelMapUI.action.mapLoadCount++;
			
			}
                // ShowCloud has already placed the cloud from the page's world y; the next line
                // replaces that with an offset from the page's local y.
                if (iIndexMapBgId == mlevel - 1)
                {
                    ShowCloud(2);
                 cloud.transform.localPosition = new Vector3(0,  this.gameObject.transform.localPosition.y - 1800, 0);
                }
                if (iIndexMapBgId == mlevel + 1)
                {
                    ShowCloud(1);
                    cloud.transform.localPosition = new Vector3(0, this.gameObject.transform.localPosition.y-200, 0);
                }
               
                // The last page loads a fixed bundle name; every other page loads "map" followed
                // by its id, for example map12.
                if (DataManager.iMapSize == iIndexMapBgId)
                {
                    StartCoroutine(GetAssetBundleObj("map806", PathURL));

                }
                else
                {
                    StartCoroutine(GetAssetBundleObj("map"+ iIndexMapBgId, PathURL));

                }

            }
		} else {

            if (DataManager.iMapSize == iIndexMapBgId)
            {
                StartCoroutine(GetAssetBundleObj("map806", PathURL));

            }
            else
            {
                StartCoroutine(GetAssetBundleObj("map" + iIndexMapBgId, PathURL));

            }
        }
	}

	/// <summary>
	/// Coroutine that loads the named bundle and assigns its sprite; path is the remote base used
	/// when no cached file exists.
	/// </summary>
	public IEnumerator GetAssetBundleObj (string objName, string path = "")
	{	
		if (isLoad)
			yield break;
		isLoad=true;
		
		WWW w;
		// A file already saved under savepath is read through a file URL, so a page is downloaded
		// at most once while that file stays.
		if (File.Exists (savepath + "/" + objName)) {
			string prefix = "";
			if (Application.platform == RuntimePlatform.Android) {
				prefix = "file:///";
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				prefix = "file://";
			} else {
				prefix = "file://";
			}
			string str = prefix + savepath;
		
			str += ("/" + objName);
		
			if (Application.platform == RuntimePlatform.WindowsPlayer
                || Application.platform == RuntimePlatform.WindowsEditor) {
				Debug.Log (this.name  + "加载本地文件 " +str);
			} else {
				Debug.Log (this.name  + "加载本地文件 " + str);
			}
			w = new WWW (str);
		} else {
			if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) {
				// On Android without a cache, pages with index 3 or less are read from
				// streamingAssetsPath; later pages and all other platforms use path plus the
				// bundle name.
				if(index<=3){
					Debug.Log(  this.name +  "加载本地文件  ==== "+Application.streamingAssetsPath + "/" + objName  );
					w = new WWW (Application.streamingAssetsPath + "/" + objName);
				}else{
					w = new WWW (path + objName);
				}
			} else {
					w = new WWW (path + objName);
			}
		}
		
		
		yield return w;
		
		// On failure scrolling is unlocked and isLoad cleared so a later SetMapBg can try again;
		// the sprite stays empty.
		if (w.error != null) {
            if (mapScroll)
            {
                if(mapScroll.GetComponent<ScrollRect>())
                {
                    mapScroll.GetComponent<ScrollRect>().vertical = true;
                }
                
            }
            w.Dispose ();
            isLoad = false;
            yield break;
		}
		// Only downloaded bytes are written; a bundle read from the cache is not saved again.
		if (!File.Exists (savepath + "/" + objName)) {
			SaveAsset2LocalFile (savepath, objName,w.bytes, w.bytes.Length);
		
		}
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
			Debug.Log ("    "+ savepath + "/" + objName  );
		} else {
			Debug.Log ("    "+ savepath + "/" + objName );
		}
		// The bundle must contain a Sprite asset with the same name as the bundle file.
		AssetBundle curBundleObj = w.assetBundle;
		AssetBundleRequest request = 
			curBundleObj.LoadAssetAsync (objName, typeof(UnityEngine.Sprite));

		yield return request;
		
		
		// A copy of the sprite is assigned, and Unload(false) a frame later releases the bundle
		// while keeping loaded objects in memory.
		Sprite CurrentObj = Instantiate(request.asset) as Sprite;
		
	this.GetComponent<Image> ().sprite = CurrentObj;
		
		yield return null;
		curBundleObj.Unload (false);
	
	
		w.Dispose ();
	
		// Counts finished pages for LevelMapUI.
		LevelMapUI.action.mapLoadEndCount++;
        // For mType 1 the page three below closes its cloud and the page two below shows cloud
        // type 1; for index 5 that is pages 2 and 3.
        if (mType == 1 )
        {
            if (index - 3 >=0 && LevelMapUI.action.LMapBaseScript[index - 3])
            {
                LevelMapUI.action.LMapBaseScript[index - 3].CloseCloud();
            
            }
            if (index - 2 >= 0 && LevelMapUI.action.LMapBaseScript[index - 2])
            {
                LevelMapUI.action.LMapBaseScript[index - 2].ShowCloud(1);

            }
        }
        // For mType 2 this page's own entry closes its cloud and the page one below shows cloud
        // type 2.
        if (mType == 2)
        {
            if ( LevelMapUI.action.LMapBaseScript[index])
            {
                LevelMapUI.action.LMapBaseScript[index].CloseCloud();

            }
            if (index - 1 >= 0 && LevelMapUI.action.LMapBaseScript[index - 1])
            {
                LevelMapUI.action.LMapBaseScript[index - 1].ShowCloud(2);


            }

        }

    }
    /// <summary>
    /// 
    /// 保存到本地文件
    /// </summary>
    /// <param name="name"></param>
    /// <param name="info"></param>
    void SaveAsset2LocalFile (string _path ,string name, byte[] info, int length)
	{
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
			Debug.Log (name  + "保存到本地 "+ _path  );
		} else {
			Debug.Log (name  + "保存到本地 " + _path );
		}
		Stream files = null;
		// Any existing file of that name is deleted first, then the first length bytes of info are
		// written to a new one.
		FileInfo fileinfo = new FileInfo (_path + "/" + name);
		if (fileinfo.Exists) {
			fileinfo.Delete ();
		}
		files = fileinfo.Create ();
		files.Write (info, 0, length);
		files.Flush ();
		files.Close ();
		files.Dispose ();
		
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
			Debug.Log (name  + "成功保存到本地 "+ _path  );
		} else {
			Debug.Log (name  + "成功保存到本地 "+ _path  );
		}
	}
    /// <summary>
    /// Both branches end with vertical scrolling unlocked: at once when the cloud is hidden, or
    /// after CloseCloud2 when it is showing.
    /// </summary>
    public void CloseCloud () {
     

        if (cloud.activeSelf)
        {
                SkeletonAnimation SA = cloud.transform.
                                           GetComponent<SkeletonAnimation>();
            // The Spine animation depends on mType: open1 for 1, open2 otherwise.
            if (mType == 1)
            {
                SA.state.SetAnimation(0, "open1", false);
            }
            else
            {
                SA.state.SetAnimation(0, "open2", false);
            }

            StartCoroutine(CloseCloud2());

        }
        else
        {
            if (mapScroll)
            {
                if (mapScroll.GetComponent<ScrollRect>())
                {
                    mapScroll.GetComponent<ScrollRect>().vertical = true;
                }
            }

        }







    }
    IEnumerator CloseCloud2()
    {
        // The pandas slide to world x -3.8 over 1.5 seconds, while the cloud is hidden at 0.9
        // seconds, before the tweens finish.
        panda1.transform.DOMoveX(-3.8f, 1.5f);
        panda2.transform.DOMoveX(-3.8f, 1.5f);
        yield return new WaitForSeconds(0.9f);
        cloud.SetActive(false);
        if (mapScroll)
        {
            if (mapScroll.GetComponent<ScrollRect>())
            {
                mapScroll.GetComponent<ScrollRect>().vertical = true;
            }
        }
    }
        public void ShowCloud (int _type) {
        // No cloud is shown on page 1, the last page or the one before it.
        if (DataManager.iMapSize == index || index ==1 || DataManager.iMapSize - 1 == index) {
            return;
        }
        if (cloud) {
		cloud.SetActive (true);
        }
		 	if (_type == 2) {
				// Type 2 places the cloud 2240 below this page's world y (1600 + 640); type 1
				// places it 840 below (200 + 640).
				cloud.transform.localPosition = new Vector3(0, this.gameObject.transform.position.y-1600-640, 0);
		 	}
            if (_type == 1)
            {
                cloud.transform.localPosition = new Vector3(0, this.gameObject.transform.position.y - 200 - 640, 0);
            }
	}



	public string savepath {
		get {
			// Android and iOS cache under persistentDataPath; every other platform reads and
			// writes streamingAssetsPath.
			if (UnityEngine.Application.platform ==
				UnityEngine.RuntimePlatform.Android)
				return Application.persistentDataPath;
			if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer) {
				return UnityEngine.Application.persistentDataPath;
			}
			return Application.streamingAssetsPath;
		}
	}

	/// <summary>
	/// iNo  按钮 序号  1,2,3,4,5
	/// </summary>
	public void InitBtnReward (Vector2 pos, int index, bool bUpdate = false)
	{	

		GameObject btnObj=(GameObject)Instantiate (RewardBtnObj);
		// The button sits 115 above the level position; as a new root object its position values
		// become its local position, because SetParent with false keeps local values.
		btnObj.transform.position = new Vector3 (pos.x, pos.y + 150 - 35);

		btnObj.transform.SetParent (transform, false);

		MapRewardBtnScript Btn = btnObj.GetComponent<MapRewardBtnScript> ();

		// LoadRewardIcon decides whether the icon shows and which reward it stands for.
		Btn.LoadRewardIcon (index);
		LevelMapUI.action.LRewardBtnScript.Add (Btn);
	}

	void InitBtnForPos (Vector2 pos, int index, bool bUpdate =false)
	{
		// bUpdate true rebuilds the button without recording its map id and positions again.
		if (!bUpdate) {
			LevelMapUI.action.DBtnID_MapID.Add (index, iMapIndex);	
			LevelMapUI.action.DBtnID_PosV.Add (index, pos);
		}
	
	
		GameObject btnObj = (GameObject)Instantiate (BtnObj);
		btnObj.transform.position = new Vector3 (pos.x, pos.y);

		btnObj.transform.SetParent (transform, false);
		btnObj.name = index.ToString ();
		if (!bUpdate) {
			// Local position is taken after parenting, so it is relative to this page.
			LevelMapUI.action.LocalDBtnID_PosV.Add (index, btnObj.transform.localPosition);
		}
		btnObj.transform.localScale = new Vector3 (2.3f, 2.3f, 2.3f);
		// BtnObj slots are zero-based: level 1 goes to slot 0.
		LevelMapUI.action.BtnObj [index - 1] = btnObj;
	
		btnObj.SetActive (true);
		
		
		int iBtnType = 1;
	
		// Levels beyond the dDataLevelSelect count default to type 1; others read their type from
		// config.
		if (index > Singleton<DataManager>.Instance.dDataLevelSelect.Count) {
			iBtnType = 1;	
		} else {
			iBtnType = int.Parse (Singleton<DataManager>.Instance.dDataLevelSelect [string.Empty + index] ["type"].ToString ());
		}
		
		Image BtnImg = btnObj.transform.GetComponent<Image> ();
		// Saved star count for the level, 0 when none is stored; above 0 selects the btn1 images,
		// otherwise btn2.
		int BtnLv = Singleton<DataManager>.Instance.GetDBKey ("DB_LevelStar_" + index, 0);
		SelcetLevel SL = btnObj.GetComponent<SelcetLevel> ();
		LevelMapUI.action.LBtnScript.Add (SL);
		SL.SetStarLv (BtnLv, false);
		SL.SetiNoImage (index);
		if (BtnLv > 0) {
			// Type 8 uses a 120 by 129 image and a 45 by 45 rect; other types use 106 by 99.
			if(iBtnType ==8){
				BtnImg.sprite = Util.GetResourcesSprite ("Img/btn1/Btn" + iBtnType,120,129);
				RectTransform m_RectTransform = btnObj.GetComponent<RectTransform> ();//获取组件,然后设置size
				m_RectTransform.sizeDelta=new Vector2(45,45);
			}else{
				BtnImg.sprite = Util.GetResourcesSprite ("Img/btn1/Btn" + iBtnType,106,99);
			}
		
		} else {
		
			if(iBtnType ==8){
				BtnImg.sprite = Util.GetResourcesSprite ("Img/btn2/Btn" + iBtnType,120,129);
			
				RectTransform m_RectTransform = btnObj.GetComponent<RectTransform> ();//获取组件,然后设置size
				m_RectTransform.sizeDelta=new Vector2(45,45);
			}else{
				BtnImg.sprite = Util.GetResourcesSprite ("Img/btn2/Btn" + iBtnType,106,99);
			}
			
		}
		// Current level is the one after the last passed, or the last passed itself while
		// OpenNewLevel is set; passed level 7 gives 8, or 7 with OpenNewLevel.
		int iLevelIndex = Singleton<UserManager>.Instance.iNowPassLevelID + 1;
		if (Singleton<UserManager>.Instance.OpenNewLevel) {
			-- iLevelIndex;
		}
		// The current level always uses a btn1 image and gets the player icon, placed 120 right
		// and 10 above the button, with its Canvas sorting overridden.
		if (iLevelIndex == index) {
			if(iBtnType ==8){
				
				BtnImg.sprite = Util.GetResourcesSprite ("Img/btn1/Btn" + iBtnType,120,129);
				
				RectTransform m_RectTransform = btnObj.GetComponent<RectTransform> ();//获取组件,然后设置size
				m_RectTransform.sizeDelta=new Vector2(45,45);
			
			
			}else{
			BtnImg.sprite = Util.GetResourcesSprite ("Img/btn1/Btn" + iBtnType,106,99);
			}
						
			LevelMapUI.action.PeopleObjIcon = (GameObject)Instantiate (LevelMapUI.action.PeopleObj);			
			LevelMapUI.action.PeopleObjIcon.transform.position = new Vector3 (pos.x + 120, pos.y + 10);
			 
			LevelMapUI.action.PeopleObjIcon.transform.localScale = new Vector3 (1, 1, 1);	
			LevelMapUI.action.PeopleObjIcon.transform.SetParent (transform, false);
			LevelMapUI.action.PeopleObjIcon.gameObject.SetActive (true);	
			LevelMapUI.action.PeopleObjIcon.GetComponent<Canvas> ().overrideSorting = true;
			
		}
		
		
		// The next level's button and page are recorded whether or not OpenNewLevel is set.
		if (Singleton<UserManager>.Instance.iNowPassLevelID + 1 == index) {
			LevelMapUI.action.NextLevelPeopleParent = this.transform.gameObject;
			LevelMapUI.action.NextLevelBtn = btnObj;
		}
		
		// With OpenNewLevel the next and just-passed buttons and the passed star count are stashed
		// on LevelMapUI; without it the selection marker becomes a child of the next level's
		// button, 15 above its pivot.
		if( Singleton<UserManager>.Instance.OpenNewLevel){
			if(Singleton<UserManager>.Instance.iNowPassLevelID + 1 == index){
				LevelMapUI.action.TempSaveNowBtn=btnObj;
			}
			if(Singleton<UserManager>.Instance.iNowPassLevelID  == index){
				LevelMapUI.action.TempSaveNowPassBtn = btnObj;
				LevelMapUI.action.TempSaveNowPassStarCount =BtnLv;
			}
		}else{
			if (Singleton<UserManager>.Instance.iNowPassLevelID + 1 == index) {
				GameObject PeopleSelectObj = (GameObject)Instantiate (LevelMapUI.action.parUI_levelSelectObj);
				PeopleSelectObj.transform.position = new Vector3 (0, 15);
				PeopleSelectObj.transform.SetParent (btnObj.transform, false);
			}
		}
	}

	void Update ()
	{	
	}
}
