public enum Rank
{
    C = 1,
    B,
    A,
    S,
    SS,
    SSS
}
