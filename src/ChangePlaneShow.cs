/*
 * Sets a UI sprite to the selected ship's image; for example, ship 3 gives Plane3.
 */
using SkyGameKit;
using UnityEngine;

public class ChangePlaneShow : Singleton<ChangePlaneShow>
{
    [SerializeField] private UISprite sPlane;

    public void ChangePlaneShowInUI()
    {
        sPlane.spriteName = "Plane" + CacheGame.GetSpaceShipUserSelected();
    }
}
