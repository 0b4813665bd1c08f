namespace SkyGameKit
{
    public enum EnemyKilledBy
    {
        Player,
        Server,
        DeadZone
    }
}
