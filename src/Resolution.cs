/*
 * Fits the orthographic camera to the screen's aspect ratio and moves the grid object this script
 * sits on. Awake stores the static instance and the transform, so setScale must run after Awake.
 * setScale also writes a layout offset into DataManager.fhshipei and reads the grid size from
 * LevelManager.
 */
using UnityEngine;

public class Resolution : MonoBehaviour {
	public static Resolution resolution;
	public bool isShowAD;
	public float BASE_WIDTH = 720f;
	public float BASE_HEIGHT = 1280f;
	public float mScale = 0f;
	
	private Transform m_tranform;
	private float baseRatio;
	private float percentScale = 0.0f;
	//iPhone x 高度
	private float devHeight = 10.28f;
	private float devWidth = 7.2f;
	public void Awake () {
		resolution = this;
		m_tranform = transform;
	}
	
	public float GetPosY () {
		return m_tranform.position.y;
	}

	/// <summary>
	/// If the visible width at the current size is below devWidth, the size grows until that width
	/// fits. For example, size 6 on 720x1280 gives a ratio of 0.5625 and a width of 6.75, which is
	/// under 7.2, so the size becomes 7.2 / 1.125 = 6.4 and fhshipei becomes 0.2. Any ratio above
	/// 0.6093 ends at size 6 with fhshipei 0.
	/// </summary>
	public void setScale () {
        float cs = Camera.main.GetComponent<Camera>().orthographicSize;
        //受屏幕分辨率 影响的Camera边框大小 比例
        float orFloat = ((float)Screen.width / (float)Screen.height);
        //受到屏幕分辨率影响的 Camera边框的宽度
        float mEdgeWidth = cs * 2.0f * orFloat;
        float mCameraEdgeWidth = 0.0f;
        if (mEdgeWidth<devWidth) {
            cs = devWidth / (2.0f * orFloat);
            Camera.main.GetComponent<Camera>().orthographicSize = cs;
            mCameraEdgeWidth = cs;
            Singleton<DataManager>.Instance.fhshipei = 0.2f;
            if ((float)Screen.width / (float)Screen.height>0.6093f)
            {
                Camera.main.GetComponent<Camera>().orthographicSize = 6f;
                mCameraEdgeWidth = 6f;
                Singleton<DataManager>.Instance.fhshipei = 0f;
            }
        }
        else if ((float)Screen.width / (float)Screen.height > 0.6093f)
        {
            Camera.main.GetComponent<Camera>().orthographicSize = 6f;
            mCameraEdgeWidth = 6f;
            Singleton<DataManager>.Instance.fhshipei = 0f;
        }

        // The grid's x moves by 0.38 for each column below 9, so a width of 7 gives x 0.76. In
        // play, y is -(height * 0.38) - 0.5, so a height of 8 gives -3.54. The level editor fixes
        // y at 1 instead.
        if (Singleton<DataManager>.Instance.ChangeSceneType == EnumSceneType.LevelEditor)
        {
            //Set location of grid
            m_tranform.position = new Vector3((9- Singleton<LevelManager>.Instance.GribVisibleSize.width)*0.38f, 1f , 0);
        }
        else {
            //Set location of grid
            m_tranform.position = new Vector3((9 - Singleton<LevelManager>.Instance.GribVisibleSize.width)*0.38f, ((-Singleton<LevelManager>.Instance.GribVisibleSize.height*0.38f)-0.5f), 0);
        }
    }
}
