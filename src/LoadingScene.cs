/*
 * Runs the loading screen. Start localizes the caption, picks a tip image with its matching tip
 * text, hides the Android banner and starts a coroutine. The coroutine loads the scene named by
 * SceneManager for DataManager.ChangeSceneType. Afterwards it hides the LoadingSceneUI overlay,
 * except when the target is LevelScene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingScene : MonoBehaviour
{
    public Text LOADINGTEXT;
    public Text LOADINGTEXT_X;
    public GameObject explain_ImgObj;
    public Sprite[] LLoadingImg;
    // Use this for initialization
    void Start()
    {
        Singleton<DataManager>.Instance.SetLanguageFont(LOADINGTEXT, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[0], 0f, "LOADINGTEXT", "Public");
        StartCoroutine(StartLoading());
        RandImg();
        hideBanner();
    }
    public void hideBanner()
    {
        // This runs only on Android with b_isGoolge set; it asks the current Unity activity to run
        // its Java hideBanner method.
        if (Application.platform == RuntimePlatform.Android && Singleton<DataManager>.Instance.b_isGoolge)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("hideBanner");
        }
    }
    public void RandImg()
    {
        // One index picks both the sprite and the text key. Index 0 shows LLoadingImg[0] with key
        // LOADINGTEXT1, so the sprite array and the numbered keys must line up.
        int index = DataManager.LoadingSceneImageIndex;
        explain_ImgObj.gameObject.GetComponent<Image>().sprite = LLoadingImg[index];
        Singleton<DataManager>.Instance.SetLanguageFont(LOADINGTEXT_X, Singleton<DataManager>.Instance.LanguageColor[0], Singleton<DataManager>.Instance.LanguageColor[1], 0.16f, "LOADINGTEXT" + (index + 1), "Public");
    }
    IEnumerator StartLoading()
    {
        // Hides the map controller's object, if one exists, before the scene changes.
        if (MapController.controller)
        {
            MapController.controller.gameObject.SetActive(false);
        }

        // Waits a tenth of a second so the loading screen gets drawn before the load starts.
        yield return new WaitForSeconds(0.1f);

        EnumSceneType m_ChangeSceneType = Singleton<DataManager>.Instance.ChangeSceneType;
        string m_SceneName = Singleton<SceneManager>.Instance.GetSceneName(m_ChangeSceneType);
        // UI panels are cleared before the load so that none of them carries over into the next
        // scene.
        UI.Instance.ClearUI();
        Application.LoadLevel(m_SceneName);
        // When the target is LevelScene, the coroutine stops here and leaves the overlay showing.
        if (LoadingSceneUI.action)
        {
            if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.LevelScene)
            {
                yield break;
            }

            LoadingSceneUI.action.HideLoadingSceneUI();
        }
    }
}
