namespace GameDataEditor
{
    // A WalkerComment record of the game data (src/Resources/gde_data.json), read through DataManager.
    public class GDEWalkerCommentData
    {
        public string SimpleDescription { get; set; }
        public string Comment { get; set; }
    }
}
