namespace GameDataEditor
{
    // A Stg record of the game data (src/Resources/gde_data.json), read through DataManager.
    public class GDEStgData
    {
        public bool Boss { get; set; }
        public string BossName { get; set; }
        public string MonsterNum { get; set; }
        public string rate { get; set; }
        public int ClearStageNum { get; set; }
        public int AddPeopleMaxHealth { get; set; }
        public int BackgroundNum { get; set; }
    }
}
