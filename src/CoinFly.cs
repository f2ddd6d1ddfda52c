/*
 * Tweens a coin to a target after a delay, then adds one gold, shows the total in the target's
 * Text and destroys the coin.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class CoinFly : MonoBehaviour
{
    public GameObject EndObj;
    /// <param name="endObj">飞行到的物体</param>
    public void Init(GameObject endObj, float time)
    {
        DG.Tweening.Sequence sequence = DOTween.Sequence();
        // The 0.6-second flight waits time seconds first, so differing delays stagger several
        // coins.
        sequence.Append(
            this.transform.DOMove(endObj.transform.position, 0.6f).SetEase(Ease.OutSine).SetDelay(time)
        ).OnComplete(() => {
            Singleton<UserManager>.Instance.addGold(1);
            int counter = int.Parse(Singleton<UserManager>.Instance.getGold().ToString());
            endObj.GetComponent<Text>().text = counter.ToString();
            Destroy(this.gameObject);
        });
    }

}
