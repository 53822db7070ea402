using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "Login" scene: the network entry pointed at the local game server stand-in, the two requests,
/// and the login panel with its inputs, buttons and message text.
/// </summary>
public static class LoginScene
{
    public static void Make()
    {
        Services.StaticManager();
        GameObject face = Build.Obj("GameFace", null, typeof(GameFace), typeof(LoginRequest), typeof(LogonRequest));
        face.GetComponent<GameFace>().ip = "127.0.0.1";
        Transform canvas = Build.Ui("Canvas", null, 0, 0, 1920, 1080, typeof(Canvas)).transform;
        LoginPanel panel = Build.Ui("LoginPanel", canvas, 0, 0, 600, 400, typeof(Image)).AddComponent<LoginPanel>();
        panel.loginRequest = face.GetComponent<LoginRequest>();
        panel.logonRequest = face.GetComponent<LogonRequest>();
        panel.userNameInp = Input("NameInput", panel.transform, 120);
        panel.accountInp = Input("AccountInput", panel.transform, 60);
        panel.passwordInp = Input("PasswordInput", panel.transform, 0);
        panel.logonBtn = Build.Button("LogonButton", panel.transform, null, "注册");
        panel.loginBtn = Build.Button("LoginButton", panel.transform, null, "登录");
        panel.msgText = Build.Text("MsgText", panel.transform);
    }

    static InputField Input(string name, Transform parent, float y)
    {
        return Build.Ui(name, parent, 0, y, 300, 40, typeof(Image), typeof(InputField)).GetComponent<InputField>();
    }
}
