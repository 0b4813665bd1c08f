/// <summary>
/// EnemyData with an empty virtual Restart hook that subclasses can override.
/// </summary>
public class BossAction : EnemyData
{
    public virtual void Restart()
    {
    }
}
