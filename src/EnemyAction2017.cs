/// <summary>
/// Adds nothing to EnemyData and inherits its HP, pooling and path fields unchanged.
/// </summary>
public class EnemyAction2017 : EnemyData
{
}
