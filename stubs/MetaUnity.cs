// Stand-in for MetaUnity, the native ad-SDK bridge that AdManager derives from: there is no native SDK
// here, so a command sent through invokeMeta goes nowhere and no answer (invokeMetaCallback) ever comes:
// no ad is ever ready and no video is ever watched.
using UnityEngine;

public class MetaUnity : MonoBehaviour
{
	protected void invokeMeta(int type, string msg)
	{
	}
}
