namespace GameDataEditor
{
    // A AutoMoney record of the game data (src/Resources/gde_data.json), read through DataManager.
    public class GDEAutoMoneyData
    {
        public string Name { get; set; }
        public int BaseCost { get; set; }
        public int IncreaseReward { get; set; }
        public float TakenTime { get; set; }
        public float IncreaseCost { get; set; }
        public int MaxLV { get; set; }
        public int UnLockStageNum { get; set; }
    }
}
