/*
 * Daily sign-in panel that, each time it is enabled, compares the last sign-in time stored in
 * PlayerPrefs with now. It shows the claim button only on a later calendar day. Claiming stores
 * now, hides the button, and opens BrainManUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignPanelUI : MonoBehaviour
{
	// ------ Const & Readonly ------

	public const string SignNumPrefs = "SignNum";
	public const string SignDataPrefs = "lastDay";

	// 当前时间
	private System.DateTime today;
	// 上一次签到时间
	private System.DateTime lastDay;
	private System.TimeSpan Interval;

	private Button reviceButton;

	private bool isShowTime;

	void Awake()
	{
		reviceButton = transform.Find("UP/brainManButton").GetComponent<Button>();
		reviceButton.onClick.AddListener(OnSignClick);
	}
    void OnEnable()
	{
		today = System.DateTime.Now;
		// With no saved key, the default is DateTime.MinValue as text, so a first-time player can
		// claim. ToString and Parse both use the current culture's date format.
		lastDay = System.DateTime.Parse(PlayerPrefs.GetString(SignDataPrefs,System.DateTime.MinValue.ToString()));

		if (IsOneDay())
		{
			Debug.Log("可以领取！");
			reviceButton.gameObject.SetActive(true);
			reviceButton.interactable = true;
		}
		else
		{
			isShowTime = true;
			reviceButton.gameObject.SetActive(false);
		}
	}
	public void OnSignClick()
	{  // 控制按钮禁用，只让用户签到一次
		isShowTime = true;
		reviceButton.interactable = false;
		// 储存签到时间
		lastDay = today;
		PlayerPrefs.SetString(SignDataPrefs, today.ToString());
		UIManager.instance.ShowUI<BrainManUI>("BrainManUI");
		reviceButton.gameObject.SetActive(false);
	}
	/// <summary>
	/// Returns true only when the saved date is a different calendar day and earlier than now, so a
	/// clock set backwards yields false.
	/// </summary>
	private bool IsOneDay()
	{
		if (
			lastDay.Year == today.Year &&
			lastDay.Month == today.Month &&
			lastDay.Day == today.Day
		)
		{
			return false;
		}
		if (System.DateTime.Compare(lastDay, today) < 0)
		{
			return true;
		}
		return false;
	}
}
