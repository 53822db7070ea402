using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MainScene's chat: a network entry pointed at the local game server stand-in with ChatRequest, the chat
/// button (ChatPanel, its new-message tip), the chat window and the "Item/ChatItem" prefab.
/// </summary>
public static class Chat
{
    public static ChatPanel Add(Transform canvas)
    {
        GameObject face = Build.Obj("GameFace", null, typeof(GameFace), typeof(ChatRequest));
        face.GetComponent<GameFace>().ip = "127.0.0.1";
        Build.Prefab("Item/ChatItem", item =>
        {
            Build.Text("NameText", item.transform);
            Build.Text("InfoText", item.transform);
        }, true);
        ChatPanel chat = Build.Button("ChatButton", canvas, null, "聊天").gameObject.AddComponent<ChatPanel>();
        chat.chatRequest = face.GetComponent<ChatRequest>();
        chat.tip = Build.Ui("Tip", chat.transform, 40, 15, 10, 10, typeof(Image));
        chat.tip.SetActive(false);
        chat.chatPanel = Build.Ui("ChatWindow", canvas, 0, 0, 600, 400, typeof(Image));
        chat.panel = Build.Ui("Content", chat.chatPanel.transform, 0, 40, 580, 300).transform;
        chat.inp = Build.Ui("Input", chat.chatPanel.transform, -60, -170, 460, 40, typeof(Image), typeof(InputField)).GetComponent<InputField>();
        chat.sendBtn = Build.Button("SendButton", chat.chatPanel.transform, null, "发送");
        chat.ClosePanelBtn = Build.Button("CloseButton", chat.chatPanel.transform, null, "X");
        chat.chatPanel.SetActive(false);
        return chat;
    }
}
