using SkyGameKit;
using UnityEngine;

public class SelectLevelScene : Singleton<SelectLevelScene>
{
    public SceneLoaderMain sceneLoaderMainIns;
    public GameObject uiRoot;
}
