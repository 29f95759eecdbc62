namespace GameDataEditor
{
    // A Walker record of the game data (src/Resources/gde_data.json), read through DataManager.
    public class GDEWalkerData
    {
        public int HP { get; set; }
        public int Reward { get; set; }
        public int Damage { get; set; }
        public int DecreaseHpAmount { get; set; }
        public int Pattern { get; set; }
        public float Speed { get; set; }
    }
}
