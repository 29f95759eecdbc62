namespace GameDataEditor
{
    // A Item record of the game data (src/Resources/gde_data.json), read through DataManager.
    public class GDEItemData
    {
        public string ItemName { get; set; }
        public int Pattern { get; set; }
        public int ItemMaxLV { get; set; }
        public float ItemStat { get; set; }
        public float ItemAdditionalStat { get; set; }
        public int ItemCost { get; set; }
        public float ItemAdditionalCost { get; set; }
    }
}
