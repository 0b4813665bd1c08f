/*
 * Scene singleton that holds HP multipliers for each difficulty, with defaults from 1 up to 2.
 */
using SkyGameKit;

public class DataRemoteEnemy : Singleton<DataRemoteEnemy>
{
    public float HP_Normal = 1f;
    public float HP_Hard = 1.5f;
    public float HP_Hell = 2f;
    public float HP_Noel = 1.2f;
}
