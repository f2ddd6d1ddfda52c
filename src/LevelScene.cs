/*
 * Button handler for the level list: SelectLevel asks the shared SceneManager to switch to the
 * game scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScene : MonoBehaviour {

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
	    
	}
    public void SelectLevel()
    {
        Singleton<SceneManager>.Instance.ChangeScene(EnumSceneType.GameScene);
    }
}
