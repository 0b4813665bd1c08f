public enum ResourceType
{
    Gold,
    Gem
}
