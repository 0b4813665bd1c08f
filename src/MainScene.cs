/*
 * Scene singleton holding match flags, kill counters and screen-edge anchors, plus a scene switch.
 */
using SkyGameKit;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainScene : Singleton<MainScene>
{
    public bool bossDead;
    public bool gameFinished;
    public bool gameStopping;
    public int numEnemyKilled;
    public int totalEnemyCanDie;
    public Transform posAnchorTop;
    public Transform posAnchorBottom;
    public Transform posAnchorLeft;
    public Transform posAnchorRight;

    public void LoadNewSceneFromMain(string sceneName)
    {
        // Loads in single mode, so the current scene and its objects are unloaded.
        SceneManager.LoadScene(sceneName);
    }
}
