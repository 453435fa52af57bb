namespace DarkForest
{
    /// <summary>
    /// A character, as the owner of a bed tile (Node.IsBedOwner).
    /// </summary>
    public class CharacterData
    {
    }
}
