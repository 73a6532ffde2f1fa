/// <summary>
/// An enemy that doesn't move; its health works as EnemyScript's.
/// </summary>
public class standingEnemyScript : EnemyScript {
}
