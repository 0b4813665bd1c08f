namespace SkyGameKit
{
    public enum GameStateType
    {
        Playing
    }
}
