namespace GameDataEditor
{
    // A Fan record of the game data (src/Resources/gde_data.json), read through DataManager.
    public class GDEFanData
    {
        public string Name { get; set; }
        public int MaxLevel { get; set; }
        public int Pattern { get; set; }
        public float BaseValue { get; set; }
        public float IncreaseValue { get; set; }
        public int BaseCost { get; set; }
        public float IncreaseCost { get; set; }
    }
}
