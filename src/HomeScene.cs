/*
 * Scene singleton that exposes the home scene's loader, UI root and a popup object.
 */
using SkyGameKit;
using UnityEngine;

public class HomeScene : Singleton<HomeScene>
{
    public SceneLoaderMain sceneLoaderMainIns;
    public GameObject uiRoot;
    public GameObject popupLuckyBox_Invi;
}
