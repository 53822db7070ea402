/*
 * Chat widget fed by the EventCenter Chat event. While the chat panel is open each message becomes
 * a row at once; otherwise it is buffered and the tip is shown until OpenPanel drains the buffer.
 * Sending checks a 10-second cooldown, empty text and length before handing the text to
 * ChatRequest. The panel keeps only the newest ten rows.
 */
using Google.Protobuf;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChatPanel : MonoBehaviour
{
	public ChatRequest chatRequest;
	public Button sendBtn;
	public InputField inp;
	public Transform panel;
	public GameObject tip;
	public GameObject chatPanel;
	public Button ClosePanelBtn;
	List<GameObject> items = new List<GameObject>();
	private int chatCount = 0;
	private bool canSend = true;

	private void Start()
	{
		GetComponent<Button>().onClick.AddListener(OpenPanel);
		ClosePanelBtn.onClick.AddListener(ClosePanel);
		sendBtn.onClick.AddListener(SendBtn);
		EventCenter.AddListener<string>(EventType.Chat, ChatCallback);
	}

	private void OnDestroy()
	{
		// Unregisters so the event center no longer calls back into this destroyed panel.
		EventCenter.RemoveListener<string>(EventType.Chat, ChatCallback);
	}

	void OpenPanel()
	{
		chatPanel.SetActive(true);
		tip.SetActive(false);
		// Takes the buffer from the oldest message, so buffered messages appear in the order they came.
		for (int i = 0; i < buffer.Count; i++)
		{
			UpdateAddChatItem(buffer[i]);
		}
		buffer.Clear();
	}
	void ClosePanel()
	{
		chatPanel.SetActive(false);
	}

	public void SendBtn()
	{
		//发送信息
		if (!canSend)
		{
			GameManager.Instance.SetTip("消息发送间隔时间为10秒");
			return;
		}
		if (string.IsNullOrEmpty(inp.text))
		{
			GameManager.Instance.SetTip("输入不可为空");
			return;
		}
		// Texts of 56 characters or more are refused, so 55 is the longest that can be sent.
		if (inp.text.Length >= 56)
		{
			GameManager.Instance.SetTip("不得超过56个字符");
			return;
		}
		chatRequest.SendRequest(inp.text);
		inp.text = null;
		// The cooldown starts only after a send that passed every check; rejected attempts don't
		// start it.
		StartCoroutine(WaitSend());
	}
	IEnumerator WaitSend()
	{
		canSend = false;
		yield return new WaitForSeconds(10);
		canSend = true;
	}
	public void ChatCallback(string message)
	{
		if (chatPanel.gameObject.activeSelf)
		{
			UpdateAddChatItem(message);
		}
		else
		{
			tip.SetActive(true);
			buffer.Add(message);
		}
	}
	private void UpdateAddChatItem(string message)
	{
		// Expects "name-text", split at the first '-' only; a message with no '-' leaves info[1] out of range.
		string[] info = message.Split(new char[] { '-' }, 2);

		GameObject chatItem = Instantiate(Resources.Load("Item/ChatItem"), panel) as GameObject;
		items.Add(chatItem);
		chatItem.transform.Find("NameText").GetComponent<Text>().text = info[0];
		chatItem.transform.Find("InfoText").GetComponent<Text>().text = info[1];
		chatCount++;
		// chatCount never resets, so from the eleventh message on, each new row removes the oldest
		// and items stays at ten.
		if (chatCount > 10)
		{
			Destroy(items[0]);
			items.RemoveAt(0);
		}
	}
	List<string> buffer = new List<string>();
}
