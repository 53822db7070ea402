/// <summary>
/// Unity's scenes and prefabs, built in plain code with blank placeholder art: each builder makes the
/// objects its scene holds and wires their inspector fields and button listeners as the editor would.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        UnityEngine.StandIn.RegisterScene("Login", LoginScene.Make);
        UnityEngine.StandIn.RegisterScene("MainScene", MainScene.Make);
        LevelScene.Register();
        RoomScene.Register();
    }
}
