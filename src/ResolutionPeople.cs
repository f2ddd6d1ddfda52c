/*
 * Registers itself as the static instance in Start, caches its transform and copies the ad flag
 * from DataManager.isShowAD.
 */
using UnityEngine;

public class ResolutionPeople : MonoBehaviour {
    public static ResolutionPeople resolution;
    public bool isShowAD;
    public float BASE_WIDTH = 720f;
    public float BASE_HEIGHT = 1280f;
    public float mScale = 0f;

    private Transform m_tranform;
    private float baseRatio;
    private float percentScale = 0.0f;
    // Use this for initialization
    void Start()
    {
        isShowAD = DataManager.isShowAD;
        resolution = this;
        m_tranform = transform;
    }

    public void setScale()
    {
    }
}
