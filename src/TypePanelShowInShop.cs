public enum TypePanelShowInShop
{
    ComboEvent
}
