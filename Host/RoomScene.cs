using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The endless scene "Room" (RoomManager) and the boss scene "Challenge" (ChallengeManager): the Level scene's
/// hero, camera and Canvas with the other manager on "GameManager"; the Room's Canvas also shows panels
/// (UIManager) for the BuffPanel "UI/BuffPanel". Every room holds the traps, right of the fight.
/// </summary>
public static class RoomScene
{
    public static void Register()
    {
        StandIn.RegisterScene("Room", () => LevelScene.Make<RoomManager>(m =>
        {
            m.maxKill = 3;
            GameObject.Find("Canvas").AddComponent<UIManager>();
        }));
        StandIn.RegisterScene("Challenge", () => LevelScene.Make<ChallengeManager>());
        Build.Prefab("UI/BuffPanel", go =>
        {
            UIBind bind = go.AddComponent<UIBind>();
            for (int i = 1; i <= 3; i++)
            {
                GameObject card = Build.Ui("buff" + i, go.transform, i * 300 - 600, 0, 250, 350, typeof(Image), typeof(Button), typeof(Animator));
                Build.Text("Text", card.transform);
                bind.uiList.Add(card);
            }
            bind.uiList.Add(Build.Button("AgainButton", go.transform, null, "刷新").gameObject);
            go.AddComponent<BuffPanel>();
        }, true);
        for (int n = 1; n <= Defines.RoomMaxID; n++) FightProps.Traps(Resources.Load<GameObject>("Room/room" + n).transform);
    }
}
