using UnityEngine;

public class RoomUI : MonoBehaviour
{
    /// <summary>
    /// 打开的对话框, null when none is open
    /// </summary>
    public GameObject speakUI;

    /// <summary>
    /// 下一层
    /// </summary>
    public void NextGame()
    {
    }
}
