namespace SkyGameKit
{
    public class LevelManagerCore : SgkSingleton<LevelManagerCore>
    {
        public GameStateType GameState;
    }
}
