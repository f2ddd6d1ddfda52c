/*
 * Shows a toast message: it slides to local y -450 over 1 second, waits 1 second, then fades out
 * over 1 second. When the sequence completes a step, the object is destroyed 2 seconds later.
 * SetText fills in the message.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShortMessage : MonoBehaviour
{
    public Transform SM;
    public Text SMText;

    void Start()
    {
        Sequence mySequence = DOTween.Sequence();
        mySequence.Append(SM.DOLocalMoveY(-450f, 1f).SetEase(Ease.OutSine));
        mySequence.Append(SM.transform.GetComponent<CanvasGroup>().DOFade(0f, 1f).SetEase(Ease.OutSine).SetDelay(1f));
        mySequence.OnStepComplete(() =>
        {
            Destroy(this.gameObject, 2f);
        });
    }

    public void SetText(String str)
    {
        SMText.text = str;
    }
}
