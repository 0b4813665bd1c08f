// Stand-in for the sound device (TCore.SoundManager): each sound is written to the log by name.
using UnityEngine;

namespace TCore
{
    public static class SoundManager
    {
        public static void PlayClickButton()
        {
            Debug.Log("Sound ClickButton");
        }

        public static void PlayShowPopup()
        {
            Debug.Log("Sound ShowPopup");
        }

        public static void SoundBullet_Enemy()
        {
            Debug.Log("Sound Bullet_Enemy");
        }

        public static void SoundEnemyDie()
        {
            Debug.Log("Sound EnemyDie");
        }
    }
}
