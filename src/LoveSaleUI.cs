/// <summary>
/// Popup offering lives that, after a button's press animation, either marks the shop to open and
/// closes or simply closes. OnStart clears bOpenShopUI so only the pay path leaves it set, and both
/// buttons ignore input while DataManager.bClick is false and wait btnAnimationTime before acting.
/// </summary>
public class LoveSaleUI : BaseUI {
	public UnityEngine.GameObject CloseBtn;
	public UnityEngine.GameObject PayBtn;
	public static LoveSaleUI action;
	public LoveSaleUI() {
	}
	public override EnumUIType GetUIType() {
		return EnumUIType.LoveSaleUI;
	}
	public override void OnStart() {
		action = this;
		Singleton<DataManager>.Instance.bOpenShopUI = false;
		BaseUIAnimation.action.CreateButton(PayBtn.gameObject, true);
	}
	public void CloseLoveSaleUI() {
		if (!DataManager.bClick) {
			return;
		}
		BaseUIAnimation.action.ClickButton(CloseBtn.gameObject);
		StartCoroutine(Call_CloseLoveSaleUI(DataManager.btnAnimationTime));
	}
	public void Pay() {
		if (!DataManager.bClick) {
			return;
		}
		BaseUIAnimation.action.ClickButton(PayBtn.gameObject);
		StartCoroutine(Call_Pay(DataManager.btnAnimationTime));
	}
	private System.Collections.IEnumerator Call_Pay(float time) {
		yield return new UnityEngine.WaitForSeconds(time);
		Singleton<DataManager>.Instance.bOpenShopUI = true;
		CloseUI(false);
	}
	private System.Collections.IEnumerator Call_CloseLoveSaleUI(float time) {
		yield return new UnityEngine.WaitForSeconds(time);
		if (!InitGame.isChina) {
			UserManager user = Singleton<UserManager>.Instance;
			// Outside the isChina path, closing with isLook set also closes the play UI and clears
			// isLook, but only when getLoveInfinite() is zero or more or getPower() exceeds
			// iCutLove.
			if (DataManager.isLook && (user.getLoveInfinite() >= 0 || user.getPower() > user.iCutLove)) {
				BaseUIAnimation.action.ClosePlayUI(gameObject);
				DataManager.isLook = false;
			}
		}
		UnityEngine.Debug.Log(DataManager.isLook);
		CloseUI(false);
	}
	private void Update() {
	}
}
