/*
 * Login screen: the buttons send the typed account and password, plus the user name when
 * registering, through the request components, and replies arriving as Login or Logon events are
 * shown in msgText.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 登录界面：注册、登录，显示服务器的回应
/// </summary>
public class LoginPanel : MonoBehaviour
{
    public LoginRequest loginRequest;
    public LogonRequest logonRequest;
    public InputField userNameInp;
    public InputField accountInp;
    public InputField passwordInp;
    public Button logonBtn;
    public Button loginBtn;
    public Text msgText;

    private void Start()
    {
        logonBtn.onClick.AddListener(OnLogonClick);
        loginBtn.onClick.AddListener(OnLoginClick);
        EventCenter.AddListener<string>(EventType.Login, ShowMsg);
        EventCenter.AddListener<string>(EventType.Logon, ShowMsg);
    }

    /// <summary>
    /// Removing the listeners stops EventCenter from calling ShowMsg on a destroyed panel.
    /// </summary>
    private void OnDestroy()
    {
        EventCenter.RemoveListener<string>(EventType.Login, ShowMsg);
        EventCenter.RemoveListener<string>(EventType.Logon, ShowMsg);
    }

    //注册
    void OnLogonClick()
    {
        logonRequest.SendRequest(userNameInp.text, accountInp.text, passwordInp.text);
    }

    //登录
    void OnLoginClick()
    {
        loginRequest.SendRequest(accountInp.text, passwordInp.text);
    }

    void ShowMsg(string msg)
    {
        msgText.text = msg;
    }
}
